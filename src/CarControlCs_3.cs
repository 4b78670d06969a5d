/// <summary>
/// Car 3's controller on "Vehicl": the same as car 1's.
/// </summary>
public class CarControlCs_3 : CarControlCSNew
{
}
