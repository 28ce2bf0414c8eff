/*
 * Returns SystemInfo's unique device identifier through a static method.
 */
using UnityEngine;

public class gamePrefOldAndroid {

	public static string getDeviceId(){
		return SystemInfo.deviceUniqueIdentifier;
	}
}
