/// <summary>
/// Body damage of car 4 (selectWeapon 3): the same repair under the _4 keys.
/// </summary>
public class VehicleDamageController_3 : VehicleDamageController_2
{
	protected override string damageKey { get { return PPs.PPDamageCar_4; } }
	protected override string damageValueKey { get { return PPs.PPDamageValCar_4; } }
}
