/// <summary>
/// Car 2's controller on "Vehicl": the same as car 1's.
/// </summary>
public class CarControlCS_2 : CarControlCSNew
{
}
