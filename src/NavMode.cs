/// <summary>
/// The HUD's navigation modes; the player's indicator is set to Cockpit.
/// </summary>
public enum NavMode
{
	Third,
	Cockpit,
	None
}
