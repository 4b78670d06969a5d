/// <summary>
/// Only Keyboard is handled by VehicleControlInput.
/// </summary>
public enum Controls
{
    Keyboard,Mobile
}



//What Gearbox type the player will have
public enum GearBox
{
    Automatic,Manual
}

//Different The handling for the car
public enum Handling
{
    Drift,Grip,BestSetup,Custom
}

/// <summary>
/// Chooses which value a stat readout shows.
/// </summary>
public enum StatMode
{
    SpeedInMPH,
    SpeedInKMH,
    Gear,
    EngineRPM,
    BoostLeft

}

public enum ChaseData
{
    ChaseObject,
    ChasePlayer,
}
