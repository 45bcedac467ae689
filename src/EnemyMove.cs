using UnityEngine;

/// <summary>
/// Sets a constant velocity once a direction is fixed at start.
/// </summary>
public class EnemyMove : MonoBehaviour {

    // speed - szybkoœæ ruchu przeciwnika
    // transformObject - okreœla transform przeciwnika, czyli przyporz¹dkowanie wektorów do przeciwnika
    // rb - odnoœnik do komponentu RigidBody2D
    // playerPosition - okreœla pozycje przeciwnika
    // movement - przechowuje iloœc¹ pozycji przeciwnika przez co okreœla franki ruchu
    // posX - pozycja X przeciwnika
    // posY - pozycja Y przeciwnika

    public float speed;
    Transform transformObject;
    Rigidbody2D rb;
    Vector2 playerPosition;
    Vector2 movement;
    float posX, posY;

    // Use this for initialization
    void Start() {
        transformObject = gameObject.transform;
        rb = GetComponent<Rigidbody2D>();
        posX = rb.position.x; posY = rb.position.y;
        float xWidth = gameObject.transform.localScale.x;
        // playerPosition is never assigned in this class, so it is (0,0) and the direction points
        // from the spawn position to the world origin. The vector is not normalized, so enemies
        // spawned farther away move faster.
        movement = new Vector2(playerPosition.x - transformObject.position.x, playerPosition.y - transformObject.position.y);
    }

    // Update is called once per frame
    void Update() {
        // Velocity is reassigned every frame, so any change from collisions is overwritten.
        rb.velocity = movement * speed; // ci¹g³e przypisywanie iloœci kroków zale¿enie od szybkoœci
    }
}
