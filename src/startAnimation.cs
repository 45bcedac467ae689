using UnityEngine;

public class startAnimation : MonoBehaviour {
	public string animationName;
	private Animator animator;
	// Use this for initialization
	void Start () {
		// Needs an Animator on the same object. It starts the state named in animationName.
		animator = GetComponent<Animator> ();
		animator.Play(animationName);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
