using UnityEngine;

public class CarContainerRotate : MonoBehaviour {
    public float speed;
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(Vector3.up * Time.deltaTime * speed);
	}
}
