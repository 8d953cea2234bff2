// The game's scene, built in code as Unity would load it: each object with its scripts, each
// script's public fields set as the Inspector would. No art: clips and sprites are placeholders
// known only by name. The start and the tests both build it here.
using UnityEngine;

/// <summary>
/// Holds the objects that the tests and the start reach after Build: the lobby, the game root and
/// the two scripts on that root.
/// </summary>
public class Scene
{
	public LobbyPanel lobby;
	public GameObject threeDScene;
	public ControlPanel controlPanel;
	public RoleControl roleControl;

	public static Scene Build()
	{
		// Empties the live list, so objects from an earlier Build in the same process get no more
		// Start or Update.
		PlayerLoop.Clear();
		Scene scene = new Scene();
		// The root is inactive before its scripts are added, so ControlPanel and RoleControl get
		// Awake and OnEnable only at its first SetActive(true), and PlayerLoop.Step skips it.
		scene.threeDScene = Inactive("threeDScene");
		scene.controlPanel = scene.threeDScene.AddComponent<ControlPanel>();
		scene.roleControl = scene.threeDScene.AddComponent<RoleControl>();

		// The lobby is active, so LobbyPanel gets Awake and OnEnable here, before the fields below
		// are set; Start, sent at the first PlayerLoop.Step, sees them.
		scene.lobby = new GameObject("Lobby").AddComponent<LobbyPanel>();
		scene.lobby.leftListener = Widget<UIEventListener>("LobbyLeft", -480);
		scene.lobby.rightListener = Widget<UIEventListener>("LobbyRight", 480);
		scene.lobby.leftTransform = scene.lobby.leftListener.transform;
		scene.lobby.rightTransform = scene.lobby.rightListener.transform;
		scene.lobby.threeDScene = scene.threeDScene;

		ControlPanel panel = scene.controlPanel;
		panel.roleControl = scene.roleControl;
		// A prefab: it is not in the live list, so it never gets Start or Update. Its
		// buttonListener and uiSprite sit on the same object, so Instantiate points each copy's
		// fields at the copy's own components.
		GameObject button = new GameObject("Button", false);
		ControlButton controlButton = button.AddComponent<ControlButton>();
		controlButton.buttonListener = button.AddComponent<UIEventListener>();
		controlButton.uiSprite = button.AddComponent<UISprite>();
		panel.buttonPrefab = button;
		GameObject hitLabel = new GameObject("HitLabel", false);
		hitLabel.AddComponent<UILabel>();
		hitLabel.AddComponent<HitControl>();
		panel.preHitLabel = hitLabel;
		panel.erguang1HitPosition = new GameObject("Erguang1HitPosition").transform;
		panel.erguang2HitPosition = new GameObject("Erguang2HitPosition").transform;
		panel.scoreLabel = Widget<UILabel>("ScoreLabel", 0);
		panel.maxScoreLabel = Widget<UILabel>("MaxScoreLabel", 0);
		panel.timeLabel = Widget<UILabel>("TimeLabel", 0);

		// The three panels start hidden; their buttons and labels are separate live objects, not
		// children.
		panel.gameEndPanel = Inactive("GameEndPanel").AddComponent<GameEndPanel>();
		panel.gameEndPanel.restartListener = Widget<UIEventListener>("RestartButton", 0);
		panel.gameEndPanel.endTextLabel = Widget<UILabel>("EndTextLabel", 0);
		panel.quitPanel = Inactive("QuitPanel").AddComponent<QuitPanel>();
		panel.quitPanel.quitButtonListener = Widget<UIEventListener>("QuitButton", -100);
		panel.quitPanel.cancleButtonListener = Widget<UIEventListener>("CancleButton", 100);
		panel.quitPanel.quitLabel = Widget<UILabel>("QuitLabel", 0);
		panel.guidPanel = Inactive("GuidPanel").AddComponent<GuidPanel>();
		panel.guidPanel.okButtonListener = Widget<UIEventListener>("OkButton", 0);

		RoleControl roles = scene.roleControl;
		roles.role1Animator = Widget<Animator>("Role1", -150);
		roles.role2Animator = Widget<Animator>("Role2", 150);
		roles.audioSource = Widget<AudioSource>("AudioSource", 0);
		roles.erguangClip = new AudioClip { name = "erguang" };
		roles.guzhangClip = new AudioClip { name = "guzhang" };
		roles.controlPanel = panel;

		new GameObject("UmengManager").AddComponent<UmengManager>();
		return scene;
	}

	/// <summary>
	/// Deactivates while the object has only its Transform, so nothing is sent; scripts added later
	/// wait for SetActive(true).
	/// </summary>
	static GameObject Inactive(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// A live, active object at (x, 0, 0) whose new component gets Awake and OnEnable at once.
	/// </summary>
	static T Widget<T>(string name, float x) where T : Component, new()
	{
		GameObject g = new GameObject(name);
		g.transform.localPosition = new Vector3(x, 0, 0);
		return g.AddComponent<T>();
	}
}
