/*
 * Holds an id, a name and an integer part, set field by field.
 */
namespace NosComptes
{
	public class unParticipant
	{
		public int id;
		public string nom;
		public int part;

		public unParticipant() { }
	}
}
