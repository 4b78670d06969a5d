using UnityEngine;
using Xunit;

// The engine and the game keep static state, as Unity does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh player: empty scene, no prefs, no ads, statics at their load values.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        UIWeaponSelection.selectWeapon = 0;
        GamePlayerLoader_Prts.currentStage = 1;
        GamePlayerLoader_Prts.isStart = false;
        UICarInput.isParkingdone = false;
        Human_posSet.isReach = false;
        HumanPickUp_Left.isReach = false;
    }

    protected static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        return PracticeScene.Make(name, parent, active);
    }
}
