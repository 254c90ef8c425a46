// The host's part: builds what each scene holds, as the engine would load it. Every texture and
// sprite field gets a blank one named after the field; missing art is a blank placeholder.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>0 the title screen, 1 the mission menu, 2..16 mission I-1.</summary>
	public static void Build(int index)
	{
		if (index == 0)
			Fill(new GameObject("MainMenu").AddComponent<MainMenu>());
		else if (index == 1)
			Fill(new GameObject("gamestartmenu").AddComponent<gamestartmenu>());
		else
			Mission(index - 1);
	}

	/// <summary>The tank on the first ground tile (x 75) with its gun, the health bar, the camera,
	/// the touch controls and the mission's level script (groundpaster where it has none).</summary>
	static void Mission(int mission)
	{
		GameObject bar = new GameObject("HealthBar");
		bar.AddComponent<SpriteRenderer>();
		bar.AddComponent<HealthBar>();
		GameObject tank = new GameObject("Player") { tag = "Player" };
		tank.transform.position = new Vector3(75f, -2.25f, 0f);
		tank.AddComponent<Rigidbody2D>();
		Box(tank, 3f, 1.5f, false);
		tank.AddComponent<Animator>();
		PlayerControllerScript player = Fill(tank.AddComponent<PlayerControllerScript>());
		player.MoveJoystick = new GameObject("MoveJoystick").AddComponent<UMJDemo_Joystick>();
		player.MoveJoystick.area = new Rect(0, 400, 200, 200);
		player.GunJoystick = new GameObject("GunJoystick").AddComponent<UMJDemo_Joystick>();
		player.GunJoystick.area = new Rect(600, 400, 200, 200);
		player.ShootButton = new GameObject("ShootButton").AddComponent<UMJDemo_Button>();
		player.ShootButton.area = new Rect(480, 480, 100, 100);
		GameObject gun = new GameObject("Gun");
		gun.transform.position = new Vector3(75.5f, -1.25f, 0f);
		gun.transform.parent = tank.transform;
		gun.AddComponent<Animator>();
		gun.AddComponent<PlayerGunController>();
		Fill(gun.AddComponent<GunShoot>());
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		Fill(camera.AddComponent<PlayCamController>());
		Type level = typeof(groundpaster).Assembly.GetType("level" + mission) ?? typeof(groundpaster);
		Fill(new GameObject("Level").AddComponent(level));
	}

	/// <summary>The sprite-button mission menu: MissionsMenu and 15 buttons tagged Button, 5 x 3,
	/// each with a blank sprite named after it, ButtonID 0..14 opening scenes 2..16. MissionsMenu
	/// comes last, so that its Awake, like one on a loaded scene, finds every button.</summary>
	public static void MissionsMenuScene()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		for (int i = 0; i < 15; i++)
		{
			GameObject button = new GameObject("Button" + i) { tag = "Button" };
			button.transform.position = new Vector3(i % 5 * 2 - 4, 2 - i / 5 * 2, 0);
			button.AddComponent<SpriteRenderer>().sprite = new Sprite { name = button.name };
			Box(button, 1.5f, 1.5f, false);
			MissionStartButton start = Fill(button.AddComponent<MissionStartButton>());
			start.ButtonID = i;
			start.StartMissionID = i + 2;
		}
		new GameObject("MissionsMenu").AddComponent<MissionsMenu>();
	}

	static void Box(GameObject owner, float width, float height, bool trigger)
	{
		Collider2D box = owner.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
	}

	/// <summary>Blank textures and sprites, and the prefabs, for the component's public fields.</summary>
	static T Fill<T>(T script) where T : Component
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			if (field.FieldType == typeof(Texture2D))
				field.SetValue(script, new Texture2D { name = field.Name });
			else if (field.FieldType == typeof(Sprite))
				field.SetValue(script, new Sprite { name = field.Name });
			else if (field.FieldType == typeof(Transform))
				field.SetValue(script, Prefab(field.Name));
		}
		return script;
	}

	/// <summary>The prefab that a field of that name takes; null for a field that takes none.</summary>
	static Transform Prefab(string name)
	{
		GameObject prefab = Engine.Prefab(name);
		if (name.StartsWith("ground"))
			Box(prefab, 25f, 10f, false);
		else if (name.StartsWith("enemys"))
			prefab.tag = "EnemyTank";
		else if (name == "flagblue")
		{
			prefab.tag = "Finish";
			Box(prefab, 1f, 5f, true);
		}
		else if (name == "bonusBox")
		{
			Box(prefab, 1f, 1f, true);
			prefab.AddComponent<MedicBox>();
		}
		else if (name == "MissionFinishPanel")
		{
			Fill(prefab.AddComponent<GameFinishScript>());
			prefab.AddComponent<MissionFinishPanel>();
		}
		else if (name == "shell")
			prefab.AddComponent<Rigidbody2D>();
		else if (!name.StartsWith("prepyat") && name != "finishBordure")
			return null;
		return prefab.transform;
	}
}
