// Drives the program as the example does: a fresh start of the Menu scene, then the host's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Session
{
    static Dictionary<FieldInfo, object> initial;
    static StringWriter output;

    /// <summary>Puts every static of the game and the stand-ins back as the program found them.</summary>
    static void Reset()
    {
        var fields = new[] { typeof(MainMenu), typeof(Player) }.SelectMany(t => t.Assembly.GetTypes())
            .Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => { RuntimeHelpers.RunClassConstructor(t.TypeHandle); return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic); })
            .Where(f => !f.IsLiteral);
        if (initial == null) initial = fields.ToDictionary(f => f, f => f.GetValue(null));
        foreach (var f in initial)
        {
            if (!f.Key.IsInitOnly) f.Key.SetValue(null, f.Value);
            if (f.Value is System.Collections.IEnumerable && !(f.Value is Array) && !(f.Value is string)) f.Value.GetType().GetMethod("Clear").Invoke(f.Value, null);
        }
    }

    /// <summary>Starts the program afresh, runs the lines and returns what it printed.</summary>
    public static string Start(params string[] lines)
    {
        Reset();
        output = new StringWriter();
        Console.SetOut(output);
        Host.Launch();
        return Do(lines);
    }

    /// <summary>Runs more lines in the running program and returns what they printed.</summary>
    public static string Do(params string[] lines)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var line in lines) Host.Command(line);
        return output.ToString().Substring(from);
    }

    /// <summary>The text of an active Text object.</summary>
    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    public static FigureMove Piece(string name)
    {
        return GameObject.Find(name).GetComponent<FigureMove>();
    }

    /// <summary>Square of a piece, -1 at home.</summary>
    public static int Square(string name)
    {
        return Piece(name).home ? -1 : Piece(name).ActualPosition - 1;
    }

    /// <summary>Brings the piece out and moves it on by the given steps, as earlier turns would have.</summary>
    public static void Place(string name, int steps)
    {
        string turn = GameControl.whosTurn;
        GameControl.tah = 99;
        GameControl.whosTurn = name.TrimEnd('1', '2', '3', '4');
        var rolls = new System.Collections.Generic.List<int> { 6 };
        for (; steps > 0; steps -= 6) rolls.Add(System.Math.Min(6, steps));
        foreach (int roll in rolls)
        {
            MouseButton.Now = roll;
            Piece(name).setMe();
            Do("wait 2");
        }
        GameControl.whosTurn = turn;
        GameControl.tah = 1;
        MouseButton.CanRoll = true;
    }

    public static bool CanMove(string name, int roll)
    {
        MouseButton.Now = roll;
        GameControl.whosTurn = name.TrimEnd('1', '2', '3', '4');
        return GameControl.canMoveThis(GameObject.Find(name));
    }
}
