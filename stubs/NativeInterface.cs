// Stand-in for the device's native side (the store, the ads, the rating page), which is not
// rebuilt here: it logs each request and answers it at once.
using UnityEngine;

public static class NativeInterface
{
	// The store answers unpaid; only a test's own call sets this.
	public static bool mb_paid ;

	public static string Request(eEXTERNAL_REQ_TYPE eRequestType,string strData)
	{
		Debug.Log("Native request: " + eRequestType + " " + strData);
		if(eRequestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
		{
			return mb_paid ? "true" : "false";
		}
		return "true";
	}
}
