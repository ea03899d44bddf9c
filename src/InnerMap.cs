using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The innermap is the actual size of the sphere which represents the entire world 
/// while the outer mini map is set to the size and offset you wish to visualize on 
/// the mini map.  This class goes on the 'Inner map'
/// </summary>
[AddComponentMenu( "MiniMap/Inner map" )]
[RequireComponent( typeof( Image ) )]
public class InnerMap : MonoBehaviour
{
	private RectTransform _innerMapRect;


	/// <summary>
	/// convenience property to get at the RectTransform
	/// </summary>
	/// <value>The inner map rect.</value>
	public RectTransform InnerMapRect
	{
		get
		{
			// Cached on first access. RequireComponent keeps an Image here, so a RectTransform
			// exists.
			if( ! _innerMapRect )
				_innerMapRect = GetComponent<RectTransform>();
			return _innerMapRect;
		}
	}


	/// <summary>
	/// gets the smallest component of our RectTransfom to get the radius of a circle
	/// that would be inscribed inside our rectangle
	/// </summary>
	public float getMapRadius()
	{
		// Corner 0 is the bottom-left corner in local space. With a centred pivot its |x| and |y|
		// are half the width and half the height. Example: a 200x100 rect gives (-100,-50), so the
		// radius is 50.
		var v = new Vector3[4];
		InnerMapRect.GetLocalCorners( v );

		float minDist;
		if( Mathf.Abs( v[0].x ) < Mathf.Abs( v[0].y ) )
			minDist = Mathf.Abs( v[0].x );
		else
			minDist = Mathf.Abs( v[0].y );

		return minDist;
	}

}
