// The planes, by their saved "plane" index and selection page.
public enum JetFighter
{
	Stealth = 0,
	Fighter = 1,
	Bomber = 2,
}

// The background music of each screen.
public enum Sound
{
	MainMenu,
	Settings,
	JetFLying,
}

public enum SoundEffect
{
	Button,
	Swipe,
	Fire,
}
