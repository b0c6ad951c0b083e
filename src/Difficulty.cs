/// <summary>
/// Five difficulty levels ordered from easy to extremeMad, numbered zero through four by default.
/// </summary>
enum Difficulty 
{
	easy,
	medium,
	hard,
	extreme,
	extremeMad
}
