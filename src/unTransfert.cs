/*
 * Records a dated, labelled amount passing from idp_de to idp_a.
 */
using System;

namespace NosComptes
{
	public class unTransfert
	{
		public int id;
		public int idp_de;
		public int idp_a;
		public string libelle;
		public double montant;
		public DateTime date;

		public unTransfert() { }
	}
}
