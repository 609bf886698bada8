using System.Collections;
using System;
using System.Collections.Generic;

namespace CJSON
{
	//this script has suport to convert Dictionary/ArrayList DATASTRUCTURE into the JSON object
	public class JSONObjectExt
	{	
		public JSONObjectExt ()
		{

		}
 		
 		/// <summary>
 		/// Serialises through jsonObjectify; null, or a value of an unsupported type, is encoded as
 		/// null.
 		/// </summary>
 		public static string encode(object o)
 		{
 			JSONObject jsonObj = jsonObjectify(o);
 			string encodedData = jsonObj.print();
 			return encodedData;
 		}
 		
 		public static JSONObject decode(string encodedStr)
 		{
 			JSONObject jsonObj = new JSONObject(encodedStr);
 			return jsonObj;
 		}
 		
 		//* this function converts all kind of object to the equivalent JSON-OBJECT object
 		public static JSONObject jsonObjectify(object o)
 		{
 			JSONObject jsonObj = new JSONObject { type = JSONObject.Type.NULL };
 			if(o == null)
 				return jsonObj;
 			if(o.GetType() == typeof(string))
			{
				jsonObj = new JSONObject { type = JSONObject.Type.STRING };
				jsonObj.str = (string)o;				
			}
			else if(o.GetType() == typeof(ArrayList))
			{
				jsonObj = new JSONObject { type = JSONObject.Type.ARRAY }; 
				ArrayList ar =(ArrayList) o;
				for(int i=0;i<ar.Count;i++)
				{
					object o1 = ar[i];
					jsonObj.Add(jsonObjectify(o1));
				}
			}
			else if(o.GetType() == typeof(Dictionary<string, object>))
			{
				jsonObj = new JSONObject { type = JSONObject.Type.OBJECT };
				Dictionary<string, object> dict =(Dictionary<string, object>) o;
				foreach(KeyValuePair<string, object> dictE in dict)
				{
					jsonObj.AddField(dictE.Key,jsonObjectify(dictE.Value));
				}
			}
			else if(o.GetType().IsPrimitive)
			{
 				if(typeof(Boolean) == o.GetType())
				{
					jsonObj = new JSONObject { type = JSONObject.Type.BOOL };
					jsonObj.b = (bool) o;
				}
				else
				{
					// Every non-bool primitive becomes a double, e.g. int 3 prints as a JSON
					// number.
					double dVal = Convert.ToDouble(o);
					jsonObj = new JSONObject { type = JSONObject.Type.NUMBER };
					jsonObj.n = dVal;
				}
			}
			
			return jsonObj;
 		}		
			
	}
}
