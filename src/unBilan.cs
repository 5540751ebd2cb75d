namespace NosComptes
{
	public class unBilan
	{
		public double total;
		public double[]	lPaye;
		public double[]	lSolde;

		unBilan () { } // cet objet n'a aucun sens seul, il DOIT avoir une taille de depart

		/// <summary>
		/// lPaye and lSolde both get nbP entries, all zero; negative nbP throws.
		/// </summary>
		public unBilan (int nbP)
		{
			total = 0.0;
			lPaye = new double[nbP];
			lSolde = new double[nbP];
			for (int i=0;i<nbP;i++)
				lPaye[i] = lSolde[i] = 0.0;
		}
	}
}
