/// <summary>
/// Message ids of the profile screens, in the localisation data.
/// </summary>
public static class MessageTextID
{
	public const int PROFIL_BUTTON = 18;
	public const int PROFIL_NEW_PLAYER = 19;
	public const int LABEL_OUI = 104;
	public const int LABEL_ANNULER = 15;
	public const int DELETE_PLAYERBOX_YES = 104;
	public const int DELETE_PLAYERBOX_NO = 105;
	public const int DELETE_PLAYERBOX_SUBTITLE = 108;
	public const int NEW_PLAYERBOX_TITLE = 109;
}
