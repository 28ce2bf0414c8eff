using System;
using UnityEngine;
using System.Collections.Generic;

public class UserprofileDataClass
	{
	public string userName;
	public string[] email;
	
	public UserprofileDataClass (JSONObject jsnObj)
	{
		try {
			if (jsnObj.HasField ("userName")) {
				userName = jsnObj.GetField ("userName").str;
			}
			if (jsnObj.HasField ("email")) {
				List<JSONObject> jArray = jsnObj.GetField ("email").list;
				// An empty list leaves email null, which callers check before reading email[0].
				if(jArray.Count == 0)
					return;
				
				email = new String[jArray.Count];
				for (int i = 0; i < jArray.Count; i++) {
					email [i] = jArray [i].str;
				}
			}
		} catch (Exception) {
		}
	}
}

public class DataDataClass
	{
	public string code;
	public string result;
	public string requestid;
	
	public DataDataClass (JSONObject jsnObj)
	{
		try {
			// Fields missing from the reply stay null, so callers that call code.Equals throw into
			// their own catch.
			if (jsnObj.HasField ("code")) {
				code = jsnObj.GetField ("code").str;
			}
			if (jsnObj.HasField ("result")) {
				result = jsnObj.GetField ("result").str;
			}
			if (jsnObj.HasField ("requestid")) {
				requestid = jsnObj.GetField ("requestid").str;
			}
		} catch (Exception) {
		}
	}
}
