// Does the player's part: builds the scene in code, reads pointer events from standard input, runs frames.
using System;
using System.Globalization;
using Assets.GalleySimulator;
using UnityEngine;
using UnityEngine.UI;

// Awake already ran inside AddComponent; the text and arrow objects are set after it, before any
// frame.
var game = new GameObject().AddComponent<GameController>();
game.dragText = new GameObject().AddComponent<Text>();
game.iconSwap = new GameObject();

var log = new GameObject().AddComponent<DebugLogSalt>();
log.debugLogText = new GameObject().AddComponent<Text>();
log.boolShowSaltLog = true;
log.boolShowUnityLog = true;

string line;
while ((line = Console.ReadLine()) != null)
{
    // Splitting only at the first space lets a log message keep its spaces; an unknown command is
    // ignored.
    var words = line.Trim().Split(' ', 2);
    var value = words.Length > 1 ? words[1] : "";
    switch (words[0])
    {
        case "down":
            // The height is set before BeginDrag so the drag starts there.
            Input.mousePosition.y = float.Parse(value, CultureInfo.InvariantCulture);
            game.BeginDrag();
            break;
        case "move":
            Input.mousePosition.y = float.Parse(value, CultureInfo.InvariantCulture);
            break;
        case "up":
            game.EndDrag();
            break;
        case "wait":
            // The wait is rounded to whole 0.02 s frames: wait 1 runs 50, then one status line is
            // printed.
            for (var frames = Math.Round(double.Parse(value, CultureInfo.InvariantCulture) / 0.02); frames > 0; frames--)
                MonoBehaviour.RunFrame(0.02f);
            Console.WriteLine(FormattableString.Invariant(
                $"t={Time.time:F2} food={game.dragText.text} arrow={game.iconSwap.transform.localScale.y}"));
            break;
        case "log":
            DebugLogSalt.inst.AddToDebugLog(value);
            Console.WriteLine(log.debugLogText.text);
            break;
    }
}
