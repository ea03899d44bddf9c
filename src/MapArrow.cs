using UnityEngine;


[AddComponentMenu( "MiniMap/Map arrow" )]
public class MapArrow : MonoBehaviour
{
	private RectTransform _arrowRect;


	/// <summary>
	/// convenience property to get at the RectTransform
	/// </summary>
	/// <value>The arrow rect.</value>
	public RectTransform ArrowRect
	{
		get
		{
			if( ! _arrowRect )
			{
				_arrowRect = GetComponent<RectTransform>();
				// Still returns null after logging, so rotate would then fail.
				if( ! _arrowRect )
					Debug.LogError( "RectTransform not found. MapArrow script must by attached to an Image." );
			}
			return _arrowRect;
		}
	}


	/// <summary>
	/// Sets world rotation, so any parent rotation is overridden.
	/// </summary>
	public void rotate( Quaternion quat )
	{
		ArrowRect.rotation = quat;
	}

}
