using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays Unity's part for the practice scene. It loads the scene, runs frames, goes
/// through the tutorial, parks the car in the bay, presses Done and prints the result panel's text.
/// The game's own log lines are left out unless "--log" is given.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        TextWriter output = Console.Out;
        if (Array.IndexOf(args, "--log") < 0)
            Console.SetOut(TextWriter.Null);

        Engine.Reset();
        PracticeScene scene = PracticeScene.Load();
        Engine.Frame();
        output.WriteLine("Practice stage " + GamePlayerLoader_Prts.currentStage + ": start screen shown: " + scene.startScreen.activeSelf);

        scene.tutorial.NextScreen_1();
        scene.tutorial.NextScreen_2();
        scene.tutorial.NextScreen_3();
        scene.tutorial.NextScreen_4();
        scene.tutorial.NextScreen_5();
        scene.carInput.onLvrDown();
        Engine.Frame();
        WheelCollider wheel = scene.vehicle.transform.Find("WheelRL").GetComponent<WheelCollider>();
        output.WriteLine("Tutorial done, accelerator held: drive torque " + wheel.motorTorque);

        scene.carInput.onLvrUP();
        scene.vehicle.transform.position = new Vector3(-72f, 1.07f, 110f);
        scene.StayInBay(false);
        Engine.Frame();
        output.WriteLine("Car in the bay: Done arrow shown: " + scene.arrowDone.activeSelf);

        scene.arrowDone.GetComponent<Button>().onClick.Invoke();
        for (int i = 0; i < 200; i++)
        {
            scene.StayInBay(false);
            Engine.Frame();
        }
        output.WriteLine("Done pressed; 4 s later the result panel shows: " + scene.resultPanel.activeSelf);
        output.WriteLine(scene.resultPanel.transform.Find("txtresult").GetComponent<Text>().text);
    }
}
