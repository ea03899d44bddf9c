/*
 * Gives cached access to this object's RectTransform, fetched on the first read of MarkerGroupRect
 * and reused afterwards.
 */
using UnityEngine;
using UnityEngine.UI;


[AddComponentMenu( "MiniMap/Marker Group" )]
[RequireComponent( typeof( RectTransform ) )]
public class MarkerGroup : MonoBehaviour
{
	private RectTransform _rectTransform;


	public RectTransform MarkerGroupRect
	{
		get
		{
			if( ! _rectTransform )
				_rectTransform = GetComponent<RectTransform>();
			return _rectTransform;
		}
	}

}
