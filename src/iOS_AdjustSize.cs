/*
 * Rescales, and optionally moves, the object once in Awake according to the screen's
 * width-to-height ratio. Orientation picks the axis: landscape scales y, or x for a background,
 * and moves y, while portrait scales and moves x. Ratios outside the listed bands keep factors of
 * 1.0.
 */
using UnityEngine;


public class iOS_AdjustSize : MonoBehaviour {

	private float mf_Scalefactor = 1.0f ;
	private float mf_Positionfactor = 1.0f ;

	private bool mb_isLandScapeMode = true ; 
	
	public bool mb_adjustposition ;

	public bool mb_isBG ;
	
	void Awake()
	{
		if(Screen.width > Screen.height)
		{
			mb_isLandScapeMode = true ; 
		}
		else
		{
			mb_isLandScapeMode = false ;
		}

		AdjustSize() ;
	}

	private void AdjustSize()
	{
		// get the screen aspect ratio 
		float screen_factor = (float)Screen.width/Screen.height ;
		if(mb_isLandScapeMode)
		{
			// Bands are exclusive: 1920×1080 gives 1.78 and keeps both factors at 1.0, while
			// 2048×1536 gives 1.33 and takes 0.75 and 1.05.
			if((screen_factor >1.7f)  && (screen_factor < 1.8f))
			{
				mf_Scalefactor = 1.0f ;
				mf_Positionfactor = 1.0f ;
			}
			else if((screen_factor >1.45f)&&(screen_factor <1.55f))
			{
				mf_Scalefactor = 0.85f ; 
				mf_Positionfactor = 1.04f;
			}
			else if((screen_factor >1.3f)&&(screen_factor <1.4f))
			{
				mf_Scalefactor = 0.75f ; 
				mf_Positionfactor = 1.05f; 
			}
			

			Vector3 originalScale = gameObject.transform.localScale;
			Vector3 originalPosition = gameObject.transform.localPosition ;
			// A background takes this branch only when a band changed the position factor,
			// widening x by that factor times 1.2, for example 1.05 × 1.2 = 1.26; otherwise y is
			// scaled, which changes nothing at factor 1.
			if(mb_isBG && (mf_Positionfactor != 1.0f))
			{
				gameObject.transform.localScale = new Vector3(originalScale.x*mf_Positionfactor*1.2f,
				                                          originalScale.y,originalScale.z);
			}
			else
			{
				gameObject.transform.localScale = new Vector3(originalScale.x,
				                                              originalScale.y*mf_Scalefactor,originalScale.z); 
			}
			if(mb_adjustposition == true)
			{
				gameObject.transform.localPosition = new Vector3(originalPosition.x,      
				                                                 originalPosition.y*mf_Positionfactor,
				                                                 originalPosition.z)    ; 
			}

		}
		else
		{
			// Portrait ignores mb_isBG. The first band leaves the position factor at its initial
			// 1.0, and 768×1024 gives 0.75, which lands in the third band.
			if((screen_factor >0.5f)  && (screen_factor < 0.6f))
			{
				mf_Scalefactor = 1.0f ;
			}
			else if((screen_factor >0.6f)&&(screen_factor <0.7f))
			{
				mf_Scalefactor = 0.85f ; 
				mf_Positionfactor = 1.04f ; 
			}
			else if((screen_factor >0.74f)&&(screen_factor <0.8f))
			{
				mf_Scalefactor = 0.75f ; 
				mf_Positionfactor = 1.05f; 
			}
			 
			Vector3 originalScale = gameObject.transform.localScale;
			Vector3 originalPosition = gameObject.transform.localPosition ;
			gameObject.transform.localScale = new Vector3(originalScale.x*mf_Scalefactor,
			                                              originalScale.y,originalScale.z); 

			if(mb_adjustposition == true)
			{
				gameObject.transform.localPosition = new Vector3(originalPosition.x*mf_Positionfactor,      
				                                                 originalPosition.y,
				                                                 originalPosition.z)    ; 
			}

		}
	}
}
