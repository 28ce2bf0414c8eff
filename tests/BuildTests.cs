/*
 * Builds responseDataClass from a JSONObject parsed from score-server reply text and checks that
 * nested objects, arrays and strings land in typed fields. Absent or empty parts are expected to
 * come back as null.
 */
using Xunit;

public class BuildTests
{
	[Fact]
	public void ReadsAScoreReplyAfterTheSubmitPathsRenames()
	{
		string reply = "{\"data\":{\"code\":\"0000\",\"result\":\"success\",\"requestid\":\"g1\"},\"scores\":{\"globalrank\":\"3\\/40\",\"24hrsrank\":\"2/9\","
			+ "\"5top24hrsPlayers\":[{\"rank\":1,\"userName\":\"Ann\",\"score\":\"900\"},{\"rank\":2,\"userName\":\"Bo\",\"score\":\"850\"}]}}";
		// Keys that begin with a digit are renamed before parsing: 5top24hrsPlayers becomes
		// top24hrsPlayers and 24hrsrank becomes hrsrank. The assertions read only the renamed
		// fields.
		reply = reply.Replace("5top24hrsPlayers", "top24hrsPlayers").Replace("24hrsrank", "hrsrank");

		responseDataClass r = new responseDataClass(new JSONObject(reply));

		Assert.Equal("0000", r.data.code);
		// The reply writes the slash as \/, so the expected "3/40" shows the parser unescaping it.
		Assert.Equal("3/40", r.scores.globalrank);
		Assert.Equal("2/9", r.scores.hrsrank);
		Assert.Equal(2, r.scores.top24hrsPlayers.Length);
		Assert.Equal(2, r.scores.top24hrsPlayers[1].rank);
		Assert.Equal("Bo", r.scores.top24hrsPlayers[1].userName);
		Assert.Equal("850", r.scores.top24hrsPlayers[1].score);
		// The reply has no rankedPlayers key, so the field stays null.
		Assert.Null(r.rankedPlayers);
	}

	[Fact]
	public void ReadsAPageOfRanksAndAProfile()
	{
		responseDataClass r = new responseDataClass(new JSONObject(
			"{\"data\":{\"code\":\"0000\"},\"userprofile\":{\"userName\":\"Ann\",\"email\":[]},\"rankedPlayers\":[{\"rank\":11,\"userName\":\"Cy\",\"score\":\"12\"}]}"));

		Assert.Equal(11, r.rankedPlayers[0].rank);
		Assert.Equal("Ann", r.userprofile.userName);
		// An empty JSON array where a string is expected reads as null.
		Assert.Null(r.userprofile.email);
		Assert.Null(r.scores);
	}
}
