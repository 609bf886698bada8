using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	RateApplication,
	Show_FullScreen_Ads,
	Hide_Banner_Ads,
	InAppNonConsumable
}

/// <summary>
/// The game's bridge to the device: each request goes to the native side, and its answer to the
/// callback.
/// </summary>
public class ExternalInterfaceHandler {

	public delegate void ExternalCallBack (eEXTERNAL_REQ_TYPE eRequestType, string strRequestedData, string result) ;

	private static ExternalInterfaceHandler minstance ;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(minstance == null)
			{
				minstance = new ExternalInterfaceHandler();
			}
			return minstance;
		}
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE eRequestType)
	{
		SendRequest(eRequestType,string.Empty,null);
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE eRequestType,string strData)
	{
		SendRequest(eRequestType,strData,null);
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE eRequestType,string strData,ExternalCallBack pCallBack)
	{
		string result = NativeInterface.Request(eRequestType,strData);
		if(pCallBack != null)
		{
			pCallBack(eRequestType,strData,result);
		}
	}
}
