using UnityEngine;

public class startAnimation : MonoBehaviour {
	public string animationName;
	private Animator animator;
	// Use this for initialization
	void Start () {
		// Needs an Animator on the same object. It always starts the DotAnimation1 state.
		animator = GetComponent<Animator> ();
		animator.Play("DotAnimation1");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
