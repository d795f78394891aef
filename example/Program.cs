using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

// Does the engine's part: builds the first gameplay scene, then runs one frame for each input line
// and prints what the screen shows.
// A line names the keys held in that frame (KeyCode names) and may set axes ("Mouse X=30");
// "click Class.Method [number]" calls that public method on the scene's component first.
GameplayScene scene = GameplayScene.Build();
var axisSetting = new Regex(@"(Mouse [XY]|\w+)=(\S+)");
string line;
while ((line = Console.ReadLine()) != null)
{
    Match click = Regex.Match(line, @"^click (\w+)\.(\w+)(?: (\S+))?$");
    if (click.Success)
    {
        Type type = typeof(GameManager).Assembly.GetType(click.Groups[1].Value);
        object target = UnityEngine.Object.FindObjectsOfType(type).First();
        MethodInfo method = type.GetMethod(click.Groups[2].Value);
        object[] arguments = method.GetParameters()
            .Select(p => Convert.ChangeType(click.Groups[3].Value, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        method.Invoke(target, arguments);
    }
    else
    {
        foreach (Match axis in axisSetting.Matches(line))
        {
            Input.SetAxis(axis.Groups[1].Value, float.Parse(axis.Groups[2].Value, CultureInfo.InvariantCulture));
        }
        string keys = axisSetting.Replace(line, "");
        Input.Hold(keys.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
    }
    Engine.Step(1f / 60f);

    int lang = scene.gm.langType;
    Console.WriteLine($"prompt=\"{scene.prompts[lang].text}\" ammoText=\"{scene.ammoTexts[lang].text}\" " +
        $"ammo={scene.gun.ammo}/{scene.gun.reserveAmmo} door={(scene.door.isDoorOpen ? "open" : "shut")} " +
        $"enemy={(scene.enemy == null ? "destroyed" : scene.enemy.health.ToString(CultureInfo.InvariantCulture))} " +
        $"paused={(scene.pause.GameIsPaused ? "yes" : "no")}");
}
