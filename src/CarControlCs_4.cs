/// <summary>
/// Car 4's controller on "Vehicl": the same as car 1's.
/// </summary>
public class CarControlCs_4 : CarControlCSNew
{
}
