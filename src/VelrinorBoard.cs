/*
 * Acts as a client for an online leaderboard service: it registers the device, submits scores and
 * fills a LeaderboardScreen's global rows with ranks, names and scores. Each request builds a JSON
 * string by hand, posts it as the "request" form field with WWW and waits in a coroutine. The
 * reply is then parsed through responseDataClass and used only when data.code is "0000". Start
 * must succeed first: it sets deviceId, and InitStart then sets initializedLeaderboard; until then
 * every public fetch or submit just reruns Start. Static fields hold the player identity, the
 * paging window and the last known ranks, shared by all calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class VelrinorBoard : MonoBehaviour {
	
	/// <summary>
	/// Set only after the service returns a user name or email for this device; it gates
	/// SubmitScore, fetchScore and fetchNextScore.
	/// </summary>
	public static bool initializedLeaderboard;

	public static bool calledInitStart;
	/// <summary>
	/// Ranks of the first and last rows currently shown; fetchNextScore uses them to work out the
	/// next or previous window of ranks.
	/// </summary>
	public static int minPlayerIndex = 0;
	public static int maxPlayerIndex = -1;
	public static int maxrank = 10;
	
	/// <summary>
	/// Because this is static, the automatic best-score upload in InitStart happens at most once
	/// per app session.
	/// </summary>
	public static bool sentHighScoreToServer = false;
	
	public float currentScore = 0;
	
	public static float bestScore = 0;
	public string dailyRank = "";
	
	public int leaderBoard = 0;
	public static int minrank;
	
	public LeaderboardScreen leaderboardScreen;

	/// <summary>
	/// Daily rank change from the last submit, computed as previous minus current so a positive
	/// value means moving up; it is reused when paging to mark the player's row.
	/// </summary>
	public int rankDailyDifference = 0;

	public static VelrinorBoard instance;
	
	public static string deviceId="";
	
	public static string Gameid = "YOUR_GAME_ID";
	public static string baseUrl = "http://scores.velrinor.example/velrinor";
	public static string EmailId="";
	public static string PlayerName="";

	/// <summary>
	/// Last daily rank text seen for each leaderboard; the part before '/' is parsed as the rank.
	/// Empty until the first submit for that board.
	/// </summary>
	public static string prevRankChase = "";
	public static string prevRankPursuit = "";

	public static string globalLeaderBoard1Rank = "";
	public static string globalLeaderBoard2Rank = "";
	
	/// <summary>
	/// Also called from SubmitScore, fetchScore and fetchNextScore while uninitialized. If this
	/// block throws, deviceId is set to empty, and the empty-id checks in the public methods then
	/// skip every request.
	/// </summary>
	void Start(){
		//check for device id and get score and rank
		try{
			deviceId = gamePrefOldAndroid.getDeviceId();
			System.Uri myUri = new System.Uri (baseUrl + "/api/parse");
			StartCoroutine(InitStart(myUri.ToString()));	
		}catch(System.Exception){
			deviceId ="";
		}
	}
	
	IEnumerator InitStart(string myUri) {
		calledInitStart = true;
		string osVersion = System.Environment.OSVersion.Version.ToString();
		// request_id is Gameid followed by leaderBoard+1, so board 0 sends Gameid plus "1".
		// deviceId is URL-escaped before going into the JSON, and the os, model and game version
		// values are fixed literals.
		string postData = "{\"timestamp\": \"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\", \"gameid\": \"" + Gameid + "\", \"debug\": \"true\", \"data\":{ \"request_id\":\"" + Gameid + (leaderBoard+1) + "\", \"device_info\":{ \"os\":\"wp\", \"osversion\": \"" + osVersion + "\",\"model\":\"GT-I9300\", \"isemulator\": false, \"gameversion\": \"1.0\", \"deviceId\":\"" + WWW.EscapeURL(deviceId) + "\" }, \"request\": { \"type\": \"check device Id\" } }}";
		WWWForm form = new WWWForm();
		form.AddField("request", postData);
		WWW itemsData = new WWW(myUri, form);
		// The coroutine resumes when the request finishes; any failure while handling the reply is
		// swallowed by the empty catch below.
		yield return itemsData;
		
		string responseString = itemsData.text;
		try{
			if(responseString != null){
				JSONObject resObject = new JSONObject(responseString);
				responseDataClass responseData = new responseDataClass(resObject);
				if(responseData != null){
					if(responseData.data != null){
						// A missing code leaves data.code null; the exception this causes ends the
						// method silently through the catch.
						if(responseData.data.code.Equals("0000")){
							if(responseData.userprofile != null && responseData.userprofile.userName != null){
								PlayerName = responseData.userprofile.userName;
								initializedLeaderboard = true;
							}
							if(responseData.userprofile != null && responseData.userprofile.email != null && responseData.userprofile.email.Length > 0){
								EmailId = responseData.userprofile.email.ElementAt(0);
								initializedLeaderboard = true;
							}

							// Uploads the saved best score plus one to leaderboard 0 once per
							// session. If neither name nor email came back, initializedLeaderboard
							// is still false, so SubmitScore reruns Start instead of sending.
							if(!sentHighScoreToServer){
								currentScore = bestScore;
								SubmitScore(null, currentScore+1, 0);
								sentHighScoreToServer = true;
							}
						}
					}
				}

			}
			
		}catch{
		}
	}

	/// <summary>
	/// Truncates the score to an integer and takes the screen from ScreenHandler.instance. The
	/// request starts only with a non-empty deviceId. Before initialization the call is dropped
	/// after restarting Start.
	/// </summary>
	public void SubmitScore(LeaderboardScreen ldbScreen, float score, int leaderboardId){
		if(!initializedLeaderboard){
			Start();
		}else{
			currentScore =(int)score;
			leaderBoard = leaderboardId;
			leaderboardScreen = ScreenHandler.instance.leaderboardScreen;
			if(deviceId!=null && !deviceId.Equals("")){
				try{
					// Resets the paging window; startSubmitScore sets it again from the reply.
					maxPlayerIndex = -1;
					minPlayerIndex = 0;
					System.Uri myUri = new System.Uri (baseUrl + "/sendscoreapi/parse");
					StartCoroutine(startSubmitScore(myUri.ToString()));	
				}catch(System.Exception){
				}
			}
		}
	}

	IEnumerator startSubmitScore (string myUri)
	{
		string postData = "{\"timestamp\": \"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\", \"gameid\": \"" + Gameid + "\", \"debug\": \"true\", \"data\":{ \"request_id\":\"" + Gameid + (leaderBoard+1) + "\",\"deviceId\":\"" + WWW.EscapeURL(deviceId) + "\" , \"request\": { \"type\": \"update and send score\", \"data\":{ \"score\":\"" + (int)currentScore + "\" } } }}";
		WWWForm form = new WWWForm();
		form.AddField("request", postData);
		WWW itemsData = new WWW(myUri, form);
		
		yield return itemsData;

		string responseString = itemsData.text;
		try {
			if (responseString != null) {
				// Renames reply keys so ScoresDataClass finds them: "5top24hrsPlayers" becomes
				// "top24hrsPlayers" and "24hrsrank" becomes "hrsrank". The first rename runs
				// first, and its result contains no "24hrsrank", so the second leaves it alone.
				responseString = 
					responseString.
					Replace ("5top24hrsPlayers", "top24hrsPlayers").
					Replace("24hrsrank","hrsrank");
				JSONObject resObject = new JSONObject (responseString);
				responseDataClass responseData = new responseDataClass (resObject);

				if (responseData != null) {
					if (responseData.data != null) {
						if (responseData.data.code.Equals ("0000")) {
							if (responseData.scores != null) {
								if (responseData.scores.globalrank != null) {
									if(leaderBoard == 0){
										// Backslashes are removed and the text before the first
										// '/' is parsed as the rank; for example, "1/250" gives 1
										// and sets Game.achGlobalRankOneAchieved. Board 0 stores
										// its rank in globalLeaderBoard1Rank and every other board
										// in globalLeaderBoard2Rank.
										globalLeaderBoard1Rank = "" +
											responseData.scores.globalrank.Replace ("\\", "");
										string[] globalLeaderBoard1ranks = globalLeaderBoard1Rank.Split (new char[] { '/' });
										if (globalLeaderBoard1ranks.Length >= 1) {
											int tempRank = int.Parse (globalLeaderBoard1ranks [0]);
											if (tempRank == 1) {
												Game.achGlobalRankOneAchieved = 1;
											}
										}
									}
									else{
										globalLeaderBoard2Rank = "" +
											responseData.scores.globalrank.Replace ("\\", "");
										string[] globalLeaderBoard2ranks = globalLeaderBoard2Rank.Split (new char[] { '/' });
										if (globalLeaderBoard2ranks.Length >= 1) {
											int tempRank = int.Parse (globalLeaderBoard2ranks [0]);
											if (tempRank == 1) {
												Game.achGlobalRankOneAchieved = 1;
											}
										}
									}
								}
							}
							
							// Without a screen the ranks are still recorded, but no rows are
							// filled.
							if(leaderboardScreen == null){
								yield break;
							}
							if (responseData.scores != null) {
								if (responseData.scores.top24hrsPlayers != null) {
									int youPlayerIndex = -1;
									// Fills one row per returned player in order. The first and
									// last rows' ranks become the paging window, and the row whose
									// name equals PlayerName shows "Me". The reply must hold no
									// more players than globalEntries has rows, or the loop throws
									// into the catch.
									for (int i = 0; i < responseData.scores.top24hrsPlayers.Length; i++) {
										if(i==0){
											minPlayerIndex = responseData.scores.top24hrsPlayers.ElementAt(0).rank;
										}
										if(i==responseData.scores.top24hrsPlayers.Length-1){
											maxPlayerIndex = responseData.scores.top24hrsPlayers.ElementAt(i).rank;
										}
										leaderboardScreen.globalEntries [i].playerRank.text = responseData.scores.top24hrsPlayers.ElementAt (i).rank.ToString ();
										
										if (PlayerName.Equals (responseData.scores.top24hrsPlayers.ElementAt (i).userName)) {
											leaderboardScreen.globalEntries [i].playerName.text = "Me";
											youPlayerIndex = i;
										} else {
											leaderboardScreen.globalEntries [i].playerName.text = responseData.scores.top24hrsPlayers.ElementAt (i).userName;
										}
										leaderboardScreen.globalEntries [i].playerScore.text =  "" + int.Parse (responseData.scores.top24hrsPlayers.ElementAt (i).score);
									}
									
									int prevRank = -1;
									int currentRank = -1;
									dailyRank = responseData.scores.hrsrank.Replace("\\","");
									// When this board already has a stored daily rank, the change
									// is previous minus current; for example, "12/300" followed by
									// "9/300" gives 3, shown on the player's row or on row 9. The
									// first time, the new rank is only stored and 0 is shown.
									if((leaderBoard == 0 && !prevRankChase.Equals("")) ||
									   (leaderBoard == 1 && !prevRankPursuit.Equals(""))){
										string prevRank24Hrs = "";
										if(leaderBoard == 0){
											prevRank24Hrs = prevRankChase;
											prevRankChase = dailyRank;
										}
										else{
											prevRank24Hrs = prevRankPursuit;
											prevRankPursuit = dailyRank;
										}
										string [] prevRankarray = prevRank24Hrs.Split(new char[] {'/'});
										if(prevRankarray.Length>=1){
											prevRank = int.Parse(prevRankarray[0]);
										}
										prevRankarray = dailyRank.Split(new char[] {'/'});
										if(prevRankarray.Length>=1){
											currentRank = int.Parse(prevRankarray[0]);
										}
										
										if(youPlayerIndex != -1){
											leaderboardScreen.globalEntries [youPlayerIndex].UpdateRanks (prevRank - currentRank);
										}else{
											leaderboardScreen.globalEntries [9].UpdateRanks (prevRank - currentRank);
										}
										rankDailyDifference = prevRank - currentRank;
									}else{
										if(leaderBoard == 0){
											prevRankChase = dailyRank;
										}else{
											prevRankPursuit = dailyRank;
										}
										if(youPlayerIndex != -1){
											leaderboardScreen.globalEntries [youPlayerIndex].UpdateRanks (0);
										}else{
											leaderboardScreen.globalEntries [9].UpdateRanks (0);
										}
									}
									
									leaderboardScreen.rankText.text = "" + responseData.scores.globalrank.Replace("\\","");
									
									
									// When the player is not among the rows, the tenth row (index
									// 9) shows the player's daily rank with no score.
									if (youPlayerIndex == -1) {
										leaderboardScreen.globalEntries [9].playerRank.text = dailyRank;
										leaderboardScreen.globalEntries [9].playerName.text = "Me";
										leaderboardScreen.globalEntries [9].playerScore.text =  "";
										maxPlayerIndex--;
									}
									// Zeroing both indices makes fetchNextScore request ranks 1 to
									// 10 (0+1 to 0+10), so the rows are reloaded from the top.
									maxPlayerIndex = 0;
									minPlayerIndex = 0;
									fetchNextScore(leaderboardScreen, leaderBoard, true);
									
									if(ScreenHandler.instance!=null && ScreenHandler.instance.userMessageLabel!=null){
										GameoverScreen.updatePercentage(ScreenHandler.instance.userMessageLabel);
									}
								}
							}
							
						}
					}
				}
			}
			
		} catch {
		}
	}

	/// <summary>
	/// Uses the same gating as SubmitScore, but takes the screen passed in and fetches scores and
	/// ranks without submitting.
	/// </summary>
	public void fetchScore(LeaderboardScreen ldbScreen, int leaderboardId){
		if(!initializedLeaderboard){
			Start();
		}else{
			leaderBoard = leaderboardId;
			leaderboardScreen = ldbScreen;
			if(deviceId!=null && !deviceId.Equals("")){
				try{
					maxPlayerIndex = -1;
					minPlayerIndex = 0;
					System.Uri myUri = new System.Uri (baseUrl + "/fetchScoreAndRankApi/parse");
					StartCoroutine(startFetchScore(myUri.ToString()));	
				}catch(System.Exception){
				}
			}
		}
	}
	
	IEnumerator startFetchScore (string myUri)
	{
		string postData = "{\"timestamp\": \"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\", \"gameid\": \"" + Gameid + "\", \"debug\": \"true\", \"data\":{ \"request_id\":\"" + Gameid + (leaderBoard+1) + "\",\"deviceId\":\"" + WWW.EscapeURL(deviceId) + "\" , \"request\": { \"type\": \"fetch Scores And Ranks\" } }}";
		WWWForm form = new WWWForm();
		form.AddField("request", postData);
		WWW itemsData = new WWW(myUri, form);
		
		yield return itemsData;

		string responseString = itemsData.text;
		try {
			if (responseString != null) {
				// Maps this endpoint's key names onto the ones the parser expects.
				// "topRankedPlayers" is renamed before "rankedPlayers" becomes "scores", so the
				// list ends up under scores.top24hrsPlayers.
				responseString = 
					responseString.
					Replace ("topRankedPlayers", "top24hrsPlayers").
						Replace("24hrsrank","hrsrank").
						Replace("rankedPlayers","scores");
				JSONObject resObject = new JSONObject (responseString);
				responseDataClass responseData = new responseDataClass (resObject);
				if (responseData != null) {
					if (responseData.data != null) {
						if (responseData.data.code.Equals ("0000")) {
							if (responseData.scores != null) {
								if (responseData.scores.top24hrsPlayers != null) {
									int youPlayerIndex = -1;
										for (int i = 0; i < responseData.scores.top24hrsPlayers.Length; i++) {
											if(i==0){
												minPlayerIndex = responseData.scores.top24hrsPlayers.ElementAt(0).rank;
											}
											if(i==responseData.scores.top24hrsPlayers.Length-1){
												maxPlayerIndex = responseData.scores.top24hrsPlayers.ElementAt(i).rank;
											}
											
											leaderboardScreen.globalEntries [i].playerRank.text = responseData.scores.top24hrsPlayers.ElementAt (i).rank.ToString ();
											
											if (PlayerName.Equals (responseData.scores.top24hrsPlayers.ElementAt (i).userName)) {
												leaderboardScreen.globalEntries [i].playerName.text = "Me";
												youPlayerIndex = i;
											} else {
												leaderboardScreen.globalEntries [i].playerName.text = responseData.scores.top24hrsPlayers.ElementAt (i).userName;
											}
											leaderboardScreen.globalEntries [i].playerScore.text = "" + int.Parse (responseData.scores.top24hrsPlayers.ElementAt (i).score);
										}
										// The player's own row is added only on the first page,
										// where the lowest rank is 1, and always goes in row 9.
										if (youPlayerIndex == -1) {
											if(minPlayerIndex == 1){
												dailyRank = responseData.scores.hrsrank;
												
												leaderboardScreen.globalEntries [9].playerRank.text = dailyRank;
												leaderboardScreen.globalEntries [9].playerName.text = "Me";
												leaderboardScreen.globalEntries [9].playerScore.text = "";
												maxPlayerIndex--;
											}
										}
								}
							}

						}
					}
				}
			}			
		} catch {
		}
	}
	
	public void fetchNextScore(LeaderboardScreen ldbScreen, int leaderboardId, bool forwardRank){
		if(!initializedLeaderboard){
			Start();
		}else{
			leaderBoard = leaderboardId;
			leaderboardScreen = ldbScreen;
			if(deviceId!=null && !deviceId.Equals("")){
				try{
					// Forward paging with maxPlayerIndex 10 asks for ranks 11 to 20. Backward
					// paging with minPlayerIndex 21 also asks for 11 to 20; with minPlayerIndex 5
					// the window -5 to 4 is clamped to 1 to 10.
					if(forwardRank){
						minrank = maxPlayerIndex+1;
						maxrank = maxPlayerIndex + 10;
					}else{
						minrank = minPlayerIndex -10;
						maxrank = minPlayerIndex -1;
						if(minrank<1) minrank = 1;
						if(maxrank<10) maxrank = 10;
					}
					System.Uri myUri = new System.Uri (baseUrl + "/fetchscoreapi/parse");
					StartCoroutine(startFetchNextScore(myUri.ToString()));	
				}catch(System.Exception){
				}
			}
		}
	}
	
	IEnumerator startFetchNextScore (string myUri)
	{
		// Asks for the 24-hour scope between minrank and maxrank; the reply lists players under
		// the top-level rankedPlayers key.
		string postData = "{\"timestamp\": \"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\", \"gameid\": \"" + Gameid + "\", \"debug\": \"true\", \"data\":{ \"request_id\":\"" + Gameid + (leaderBoard+1) + "\",\"deviceId\":\"" + WWW.EscapeURL(deviceId) + "\" , \"request\": { \"type\": \"fetch scores\", \"data\":{ \"scope\":\"24hrs\" , \"startingrank\":\"" + minrank + "\",\"endingrank\":\"" + maxrank + "\"} } }}";
		WWWForm form = new WWWForm();
		form.AddField("request", postData);
		WWW itemsData = new WWW(myUri, form);		
		yield return itemsData;

		string responseString = itemsData.text;
		try {
			if (responseString != null) {
				JSONObject resObject = new JSONObject (responseString);
				responseDataClass responseData = new responseDataClass (resObject);
				if (responseData != null) {
					if (responseData.data != null) {
						if (responseData.data.code.Equals ("0000")) {
							if (responseData.rankedPlayers != null) {
								// Clears earlier rank-change marks before the rows are refilled;
								// the player's row is then marked with rankDailyDifference from
								// the last submit.
								leaderboardScreen.ResetUpdateRanksGlobal();
								int youPlayerIndex = -1;
									for (int i = 0; i < responseData.rankedPlayers.Length; i++) {
										if(i==0){
											minPlayerIndex = responseData.rankedPlayers.ElementAt(0).rank;
										}
										if(i==responseData.rankedPlayers.Length - 1){
											maxPlayerIndex = responseData.rankedPlayers.ElementAt(i).rank;
										}
										leaderboardScreen.globalEntries [i].playerRank.text = responseData.rankedPlayers.ElementAt (i).rank.ToString ();
										
										if (PlayerName.Equals (responseData.rankedPlayers.ElementAt (i).userName)) {
											leaderboardScreen.globalEntries [i].playerName.text = "Me";
											youPlayerIndex = i;
										} else {
											leaderboardScreen.globalEntries [i].playerName.text = responseData.rankedPlayers.ElementAt (i).userName;
										}
										leaderboardScreen.globalEntries [i].playerScore.text = "" + int.Parse (responseData.rankedPlayers.ElementAt (i).score);
									}
									if (youPlayerIndex == -1) {
										if(minPlayerIndex == 1){
											leaderboardScreen.globalEntries [9].playerRank.text = dailyRank;
											leaderboardScreen.globalEntries [9].playerName.text = "Me";
											leaderboardScreen.globalEntries [9].playerScore.text = "";
											maxPlayerIndex--;
											leaderboardScreen.globalEntries [9].UpdateRanks (rankDailyDifference);
										}										
									}
									if (youPlayerIndex != -1) {
										leaderboardScreen.globalEntries [youPlayerIndex].UpdateRanks (rankDailyDifference);
									}
							}
						}
					}
				}
			}
			
		} catch {
		}
	}

	/// <summary>
	/// Stores the new name and email locally before sending, so they are kept even if the request
	/// fails; a successful reply may overwrite them.
	/// </summary>
	public void updateNameEmailId(string name, string emailid){
		if(deviceId!=null && !deviceId.Equals("")){
			try{
				EmailId = emailid;
				PlayerName = name;
				System.Uri myUri = new System.Uri (baseUrl + "/updateuserapi/parse");
				StartCoroutine(startUpdateName(myUri.ToString()));	
			}catch(System.Exception){
			}
		}
	}

	IEnumerator startUpdateName (string myUri)
	{
		string postData = "";
		// The email list is sent only when the address contains "@"; otherwise only the user name
		// is updated. Both values pass through JsonEscape because they are free text placed inside
		// a hand-built JSON string.
		if(EmailId.Contains ("@")){
			postData = "{\"timestamp\": \"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\", \"gameid\": \"" + Gameid + "\", \"debug\": \"true\", \"data\":{ \"request_id\":\"" + Gameid + "1\",\"deviceId\":\"" + WWW.EscapeURL(deviceId) + "\" , \"request\": { \"type\": \"update userProfile\", \"data\":{ \"userName\":\"" + JsonEscape(PlayerName) + "\",\"email\":[\"" + JsonEscape(EmailId) + "\"] } } }}";
		}else{
			postData = "{\"timestamp\": \"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\", \"gameid\": \"" + Gameid + "\", \"debug\": \"true\", \"data\":{ \"request_id\":\"" + Gameid + "1\",\"deviceId\":\"" + WWW.EscapeURL(deviceId) + "\" , \"request\": { \"type\": \"update userProfile\", \"data\":{ \"userName\":\"" + JsonEscape(PlayerName) + "\" } } }}";
		}
		WWWForm form = new WWWForm();
		form.AddField("request", postData);
		WWW itemsData = new WWW(myUri, form);
		yield return itemsData;

		string responseString = itemsData.text;
		try{
			if(responseString != null){
				JSONObject resObject = new JSONObject(responseString);
				responseDataClass responseData = new responseDataClass(resObject);
				if(responseData.data != null){
					if(responseData.data.code.Equals("0000")){
						if(responseData.userprofile != null && responseData.userprofile.userName != null){
							PlayerName = responseData.userprofile.userName;
							initializedLeaderboard = true;
						}
						if(responseData.userprofile != null && responseData.userprofile.email != null && responseData.userprofile.email.Length > 0){
							EmailId = responseData.userprofile.email[0];
							initializedLeaderboard = true;
						}
					}
				}
			}
		}catch{
		}
	}

	private static string JsonEscape(string value){
		if(value == null) return "";
		System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
		foreach(char c in value){
			switch(c){
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				default:
					if(c < ' '){
						sb.Append("\\u").Append(((int)c).ToString("x4"));
					}else{
						sb.Append(c);
					}
					break;
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// Keeps the first instance alive across scene loads and destroys any later copy, so one object
	/// owns the static state and the running coroutines.
	/// </summary>
	void Awake(){
		if(instance == null){
			DontDestroyOnLoad(gameObject);
			instance = this;
		}else{
			Destroy (gameObject);
		}
	}
}
