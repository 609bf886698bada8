using UnityEngine;

public class iOS_CameraAspetFix : MonoBehaviour {
	/// <summary>
	/// With these defaults the orthographic camera is forced to aspect 0.75.
	/// </summary>
	public float X_ratio = 3 ;
	public float Y_ratio = 4 ; 

	void Awake()
	{

		// take 60fps when proper 
		Application.targetFrameRate = 60 ; 

		if(camera.isOrthoGraphic)
		{
			// Determine Orthographic Size;
			float camera_ratio = X_ratio / Y_ratio ; //ipad aspet is 4:3
			
			camera.aspect = camera_ratio ; 
		}
		else
		{
			// Perspective cameras outside both bands keep their inspector field of view.
			if((camera.aspect >1.3f)&&(camera.aspect < 1.4f))
			{
				// iPad 1024 x 768 ratio  1.3 
				
				camera.fieldOfView = 44.0f ;
			}
			else if((camera.aspect >1.45f)&&(camera.aspect < 1.7f))
			{
				camera.fieldOfView = 39.0f ;
			}
		}
	}
	 
}
