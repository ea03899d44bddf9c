using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Goes on a world object (a stop) that the mini map shows. The MapCanvasController places
/// its image in the MarkerGroup.
/// </summary>
[AddComponentMenu( "MiniMap/Map marker" )]
public class MapMarker : MonoBehaviour
{
	/// <summary>
	/// The image shows on the mini map only while this is set.
	/// </summary>
	public bool isActive = true;

	/// <summary>
	/// The marker's image on the mini map.
	/// </summary>
	public Image markerImage;

}
