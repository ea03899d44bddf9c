using UnityEngine;


/// <summary>
/// Runs the mini map: turns the arrow with the player's heading and places each marker's
/// image at its offset from the player, held inside the map's radius.
/// This class goes on the mini map.
/// </summary>
[AddComponentMenu( "MiniMap/Map canvas controller" )]
public class MapCanvasController : MonoBehaviour
{
	public Transform playerTransform;

	/// <summary>
	/// The world distance that the map's radius stands for.
	/// </summary>
	public float radarDistance = 100;

	public InnerMap innerMap;
	public MarkerGroup markerGroup;
	public MapArrow mapArrow;
	public MapMarker[] markers;


	void Start()
	{
		foreach( var marker in markers )
			marker.markerImage.transform.SetParent( markerGroup.MarkerGroupRect );
	}


	void LateUpdate()
	{
		mapArrow.rotate( Quaternion.Euler( 0, 0, -playerTransform.eulerAngles.y ) );

		float radius = innerMap.getMapRadius();
		foreach( var marker in markers )
		{
			marker.markerImage.enabled = marker.isActive;

			var offset = marker.transform.position - playerTransform.position;
			var position = new Vector3( offset.x, offset.z, 0 ) * ( radius / radarDistance );
			if( position.magnitude > radius )
				position = position.normalized * radius;
			marker.markerImage.transform.localPosition = position;
		}
	}

}
