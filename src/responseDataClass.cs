/*
 * Turns a parsed JSONObject reply into plain objects: responseDataClass reads the optional data,
 * userprofile, scores and rankedPlayers sections and hands each one to its own class. Every
 * constructor copies only the fields that are present, so absent ones stay null or 0. Each
 * constructor also swallows any exception, which can leave an object only partly filled.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class responseDataClass
	{
	public DataDataClass data;
	public UserprofileDataClass userprofile;
	public ScoresDataClass scores;
	public PlayerDataClass[] rankedPlayers;
	
	public responseDataClass (JSONObject jsnObj)
	{
		try {
			if (jsnObj.HasField ("data")) {
				data = new DataDataClass (jsnObj.GetField ("data"));
			}
			if (jsnObj.HasField ("userprofile")) {
				userprofile = new UserprofileDataClass (jsnObj.GetField ("userprofile"));
			}
			if (jsnObj.HasField ("scores")) {
				scores = new ScoresDataClass (jsnObj.GetField ("scores"));
			}
			if (jsnObj.HasField ("rankedPlayers")) {
				rankedPlayers = PlayerDataClass.ReadList (jsnObj.GetField ("rankedPlayers"));
			}
		} catch (Exception) {
		}
	}
}

public class ScoresDataClass
	{
	public string globalrank;
	public string hrsrank;
	public PlayerDataClass[] top24hrsPlayers;
	
	public ScoresDataClass (JSONObject jsnObj)
	{
		try {
			if (jsnObj.HasField ("globalrank")) {
				globalrank = jsnObj.GetField ("globalrank").str;
			}
			if (jsnObj.HasField ("hrsrank")) {
				hrsrank = jsnObj.GetField ("hrsrank").str;
			}
			if (jsnObj.HasField ("top24hrsPlayers")) {
				top24hrsPlayers = PlayerDataClass.ReadList (jsnObj.GetField ("top24hrsPlayers"));
			}
		} catch (Exception) {
		}
	}
}

public class PlayerDataClass
	{
	public int rank;
	public string userName;
	public string score;
	
	public PlayerDataClass (JSONObject jsnObj)
	{
		try {
			if (jsnObj.HasField ("rank")) {
				// The number is truncated to an int. score stays a string, and VelrinorBoard later
				// parses it with int.Parse.
				rank = (int)jsnObj.GetField ("rank").n;
			}
			if (jsnObj.HasField ("userName")) {
				userName = jsnObj.GetField ("userName").str;
			}
			if (jsnObj.HasField ("score")) {
				score = jsnObj.GetField ("score").str;
			}
		} catch (Exception) {
		}
	}
	
	public static PlayerDataClass[] ReadList (JSONObject jsnObj)
	{
		// Expects an array; each element becomes one player in the same order, and an empty array
		// gives an empty result.
		List<JSONObject> jArray = jsnObj.list;
		PlayerDataClass[] players = new PlayerDataClass[jArray.Count];
		for (int i = 0; i < jArray.Count; i++) {
			players [i] = new PlayerDataClass (jArray [i]);
		}
		return players;
	}
}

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
				// An empty email array leaves email null, which is why callers check for null and
				// length before reading it.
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
			// code is the status text that VelrinorBoard compares with "0000" to accept a reply.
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
