/*
 * Stretches an object between two points. It moves the object to their midpoint, points its local
 * x axis along the line and, when mirrorZ is set, reverses that axis. It then sets the x scale to
 * the distance between the points.
 */
using UnityEngine;

public class Stretch : MonoBehaviour {

	public Vector3 startPosition = new Vector3(0f,0f,0f);
	public Vector3 endPosition = new Vector3(5f,1f,0f);
	public bool mirrorZ = true;

	// Use this for initialization
	void Start () {
		Strech(this.gameObject, startPosition, endPosition, mirrorZ);
	}

	public void Strech(GameObject _sprite, Vector3 _initialPosition, Vector3 _finalPosition, bool _mirrorZ){

		Vector3 centerPosition = (_initialPosition + _finalPosition)/2f;
		_sprite.transform.position = centerPosition;
		
		Vector3 direction = _finalPosition - _initialPosition;
		direction = Vector3.Normalize(direction);
		_sprite.transform.right = direction;
		
		if(_mirrorZ){
			_sprite.transform.right *= -1;
		}
		
		Vector3 scale = new Vector3(1, 1, 1);
		// Example: (0,0,0) to (5,1,0) gives centre (2.5,0.5,0) and an x scale of √26 ≈ 5.10. The y
		// and z scale are reset to 1.
		scale.x = Vector3.Distance(_initialPosition, _finalPosition);
		_sprite.transform.localScale = scale;
	}
}
