using System.Collections.Generic;

/// <summary>
/// The session owner: the settings and the session's assistant.
/// </summary>
public class Owner
{
	public static Dictionary<string, float> settingdic = new Dictionary<string, float>
	{
		{ "Check.rep.delay", 1f },
		{ "Check.switch.delay", 0.5f }
	};

	public SessionAssistant sessionAssistant = new SessionAssistant();
}
