/*
 * Holds an id, a label, an amount and a date.
 */
using System;

namespace NosComptes
{
	public class uneDepense
	{
		public int id;
		public string libelle;
		public double montant;
		public DateTime date;

		public uneDepense() { }
	}
}
