/*
 * Pairs an id, label, amount and date with four untyped ArrayLists, each created by the
 * constructor.
 */
using System;
using System.Collections;

namespace NosComptes
{
	public class uneDepenseComplete
	{
		public int id;
		public string libelle;
		public double montant;
		public DateTime date;
		public ArrayList ap_pp;
		public ArrayList ap_pv;
		public ArrayList ab_pp;
		public ArrayList ab_pv;

		public uneDepenseComplete()
		{ 
			ap_pp = new ArrayList();
			ap_pv = new ArrayList();
			ab_pp = new ArrayList();
			ab_pv = new ArrayList();
		}

		/// <summary>
		/// Lists are emptied, not replaced, so anything holding them sees them empty; date keeps
		/// its value.
		/// </summary>
		public void clear()
		{
			id = 0;
			libelle = "";
			montant = 0.0;
			ap_pp.Clear();
			ap_pv.Clear();
			ab_pp.Clear();
			ab_pv.Clear();
		}
	}
}
