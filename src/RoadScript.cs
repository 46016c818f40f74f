/*
 * Makes the road look endless from ten copies of mainRoad. Start lays the copies end to end along
 * z as children of this object. Update moves any copy that falls too far behind or ahead of the
 * player by the full length of the row.
 */
using UnityEngine;

[System.Serializable]
public class RoadScript : MonoBehaviour
{
	public GameObject mainRoad;
	public Transform render;
	
	public virtual void Start ()
	{
		var _newPosX = (transform).position.x;
		var _newPosY = (transform).position.y;
		var _newPosZ = (transform).position.z;
		for (var i = 0; i < 10; i++) {
			// Each copy keeps this object's x and y, but its z is set to i tile-lengths from world
			// zero, not offset from this object's z.
			GameObject Tile = (GameObject)(Instantiate(mainRoad, (transform).position, Quaternion.identity));
			(Tile).name = ("Road Piece " + i);
			// The tile length is read from the render object's bounds, so it must match the size
			// of mainRoad.
			var _posDiff = i * (render).renderer.bounds.size.z;
			var _temp = Tile.transform.position;
			_temp.z = _posDiff;
			Tile.transform.position = _temp;
			Tile.transform.parent = (transform);
		}
		Shader.WarmupAllShaders( );
	}
	
	public virtual void Update ()
	{
		if (GameObject.FindWithTag("Player")) {
            foreach (Transform child in transform) {
                // Tile and player are compared at the point their own local (1, 1, 1) maps to in
                // the world, not at their pivots.
                var _childPos = child.TransformPoint(Vector3.one);
                var _targetPos = GameObject.FindWithTag("Player").transform.TransformPoint(Vector3.one);
                
                var _durPosForward = 500;
                var _durPosBackward = 300;
                
                // A piece more than 300 behind the player jumps the ten pieces' length forward,
                // and one more than 500 ahead jumps it back. For example, length 50, player 420,
                // piece 100 → 600.
                if (!(_childPos.z > (_targetPos.z - _durPosBackward))) {
                    // The factor 10 equals the number of tiles made in Start, so a moved tile
                    // lands right after the last one in the row.
                    var _temp = (child).transform.position.z + ((render).renderer.bounds.size.z * 10);
                    var _tempPos = (child).transform.position;
                    _tempPos.z = _temp;
                    (child).transform.position = _tempPos;
                } else if (!(_childPos.z <= (_targetPos.z + _durPosForward))) {
                    var _temp2 = (child).transform.position.z - ((render).renderer.bounds.size.z * 10);
                    var _tempPos2 = (child).transform.position;
                    _tempPos2.z = _temp2;
                    (child).transform.position = _tempPos2;
                }
            }
        }
	}
}
