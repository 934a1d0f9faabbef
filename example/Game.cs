// The host's part, which the Unity editor and its scene files play for the game: it builds the
// scenes and prefabs in code, feeds the keys and clicks of each frame and prints what the scene
// holds. No rule of the game is here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.FormattableString;

public class Game
{
    /// <summary>The scripts of each fighter prefab; the second is the one that drops through platforms.</summary>
    static readonly Dictionary<string, Type[]> scripts = new Dictionary<string, Type[]>
    {
        ["K_1"] = new[] { typeof(Move), typeof(Down_jump), typeof(K_hp), typeof(s), typeof(arm_ratation), typeof(Kim_skill) },
        ["L_1"] = new[] { typeof(Move), typeof(Down_jump), typeof(L_hp), typeof(s), typeof(arm_ratation), typeof(Leaf_skill) },
        ["Q_1"] = new[] { typeof(Q_move), typeof(Q_DownJump), typeof(Q_hp), typeof(s), typeof(arm_ratation), typeof(TheQ_skill) },
        ["T_1"] = new[] { typeof(T_move), typeof(T_DownJump), typeof(T_hp), typeof(T_attack1), typeof(Trasher_skill) },
        ["K_2"] = new[] { typeof(Move_2), typeof(Down_jump_2), typeof(K_hp2), typeof(shot_2), typeof(arm_rotation_2), typeof(Kim_skill2) },
        ["L_2"] = new[] { typeof(Move_2), typeof(Down_jump_2), typeof(L_hp2), typeof(shot_2), typeof(arm_rotation_2), typeof(Leaf_skill2) },
        ["Q_2"] = new[] { typeof(Q_move2), typeof(Q_DownJump2), typeof(Q_hp2), typeof(shot_2), typeof(arm_rotation_2), typeof(TheQ_skill2) },
        ["T_2"] = new[] { typeof(T_move2), typeof(T_DownJump2), typeof(T_hp2), typeof(T_attack2), typeof(Trasher_skill2) },
    };

    /// <summary>Each button of the running scene, with the method the scene wires to its click.</summary>
    readonly Dictionary<string, (GameObject button, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();

    /// <summary>A seed makes the spawn points the same on every run.</summary>
    public Game(int? seed = null)
    {
        if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
        Engine.Reset();
        SceneManager.Register(0, () => new GameObject("Title").AddComponent<Scene_C>());
        SceneManager.Register(1, () => Button(new GameObject("Play"), b => b.AddComponent<playButten>().select));
        SceneManager.Register(2, Arena);
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Takes one line of input: the key names held, with xN at the end to hold them for N frames,
    /// or click NAME; runs the frames and returns the scene as text.
    /// </summary>
    public string Run(string line)
    {
        var text = new StringBuilder();
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int frames = 1;
        if (words.Count > 0 && words[^1].StartsWith('x') && int.TryParse(words[^1][1..], out var count))
        {
            frames = count;
            words.RemoveAt(words.Count - 1);
        }
        var held = new List<KeyCode>();
        if (words.FirstOrDefault() == "click")
        {
            var name = string.Join(' ', words.Skip(1));
            if (buttons.TryGetValue(name, out var button) && button.button.activeInHierarchy) button.click();
            else text.AppendLine($"no button {name} to click");
        }
        else
            foreach (var word in words)
            {
                if (Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key)) held.Add(key);
                else text.AppendLine($"unknown key {word}");
            }
        for (int i = 0; i < frames; i++) Engine.Step(held);

        text.AppendLine(Invariant($"scene {SceneManager.GetActiveScene().buildIndex} t={Time.time:F2}"));
        foreach (var go in SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.activeSelf))
        {
            var p = go.transform.position;
            text.Append(Invariant($"{go.name} tag={go.tag} x={p.x:F2} y={p.y:F2}"));
            var bar = go.GetComponentInChildren<Image>();
            if (bar != null) text.Append(Invariant($" face={(go.transform.localScale.x < 0 ? 'L' : 'R')} bar={bar.fillAmount:F2}"));
            text.AppendLine();
        }
        return text.ToString();
    }

    GameObject Button(GameObject button, Func<GameObject, Action> wire)
    {
        buttons[button.name] = (button, wire(button));
        return button;
    }

    void Arena()
    {
        Box(Child(null, "floor", 0, -4), "ground", false, new Vector3(100, 10));
        Box(Child(null, "platform", 0, 5.5f), "ground", false, new Vector3(24, 1));
        Box(Child(null, "platform", 0, 10.5f), "ground", false, new Vector3(12, 1));

        var spawn = new GameObject("spawner").AddComponent<characterSpawn>();
        spawn.spawnButton1 = new GameObject("spawnButton1");
        Button(Child(spawn.spawnButton1, "K_1", 0, 0), b => b.AddComponent<sChange_1>().Click);
        Button(Child(spawn.spawnButton1, "L_1", 0, 0), b => b.AddComponent<sChange_2>().Click);
        Button(Child(spawn.spawnButton1, "Q_1", 0, 0), b => b.AddComponent<sChange_3>().Click);
        Button(Child(spawn.spawnButton1, "T_1", 0, 0), b => b.AddComponent<sChange_4>().Click);
        spawn.spawnButton2 = new GameObject("spawnButton2");
        Button(Child(spawn.spawnButton2, "K_2", 0, 0), b => b.AddComponent<sChange_5>().Click);
        Button(Child(spawn.spawnButton2, "L_2", 0, 0), b => b.AddComponent<sChange_6>().Click);
        Button(Child(spawn.spawnButton2, "Q_2", 0, 0), b => b.AddComponent<sChange_7>().Click);
        Button(Child(spawn.spawnButton2, "T_2", 0, 0), b => b.AddComponent<sChange_8>().Click);

        foreach (var field in typeof(characterSpawn).GetFields().Where(f => scripts.ContainsKey(f.Name)))
            field.SetValue(spawn, Fighter(field.Name));
    }

    /// <summary>
    /// A fighter prefab: its feet at the pivot, a little above its collider's bottom, so that the
    /// ground rays start inside its own collider and reach the floor it stands on.
    /// </summary>
    static GameObject Fighter(string name)
    {
        int player = name[2] - '0';
        var root = new GameObject(name);
        // With these, a jump clears the 5 units to the platform above and a dash of 900 slows down
        // and stops after about 9 units.
        var body = root.AddComponent<Rigidbody>();
        body.mass = 2;
        body.drag = 1;
        root.AddComponent<Animator>();
        Box(root, "Untagged", false, new Vector3(1, 2)).GetComponent<BoxCollider>().center = new Vector3(0, 0.95f);
        var arm = Child(root, "arm", 0, 1);
        var shotPoint = Child(arm, "shotPoint", 0.8f, 0);
        // The scene's values, set on each script field of that name as the editor would.
        var values = new Dictionary<string, object>
        {
            ["movepower"] = 5f, ["body"] = root, ["arm"] = arm,
            ["shotPoint"] = shotPoint, ["gunpoint"] = shotPoint, ["armpoint"] = shotPoint,
            // Player one's bullets fly toward point, player two's away from it.
            ["point"] = Child(arm, "point", player == 1 ? 1.6f : 0.4f, 0),
            ["bar"] = Child(root, "bar", 0, 2.4f).AddComponent<Image>(),
        };
        if (name[0] == 'T') values["att_point"] = Box(Child(root, "att_point", 1.1f, 1), $"T_attack{player}", true, new Vector3(1.2f, 1.6f));
        else values["bullet"] = Shot($"{name[0]}_bullet({player})", player);
        if (name[0] == 'K') values["boombullet"] = Shot($"K_boom({player})", player);
        if (name[0] == 'L') values["wall"] = Engine.Prefab(Box(new GameObject("wall"), "ground", false, new Vector3(1, 2)));
        foreach (var type in scripts[name])
        {
            var script = root.AddComponent(type);
            // The drop script's jumppower is a distance: enough to pass below the platform stood on.
            values["jumppower"] = type == scripts[name][1] ? 3.5f : 30f;
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (values.TryGetValue(field.Name, out var value)) field.SetValue(script, value);
        }
        return Engine.Prefab(root);
    }

    static GameObject Shot(string tag, int player)
    {
        var shot = Box(new GameObject(tag), tag, true, new Vector3(0.4f, 0.2f));
        shot.AddComponent(player == 1 ? typeof(bulletspeed) : typeof(bullet));
        return Engine.Prefab(shot);
    }

    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent?.transform);
        child.transform.localPosition = new Vector3(x, y);
        return child;
    }

    static GameObject Box(GameObject go, string tag, bool isTrigger, Vector3 size)
    {
        go.tag = tag;
        var box = go.AddComponent<BoxCollider>();
        box.isTrigger = isTrigger;
        box.size = size;
        return go;
    }
}
