/*
 * Keeps each shared-expense account as a SQL Server Compact database file in one fixed folder. It
 * creates, lists, renames and deletes those files, and reads and writes their six tables. Methods
 * that touch a database join the short file name to the folder from Racine and build a fresh
 * connection for that call, so no connection is kept between calls. Participants, expenses with
 * their per-participant paid and benefited shares, and transfers are read into ArrayLists of small
 * records, and computeBilan combines getDepenseInfo, listParticipants and listTransferts into
 * balances. Caught SqlCeExceptions are shown through ShowSqlCeException, and the method then
 * returns the value it had reached.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Collections;
using System.Text;
using System.IO;

namespace NosComptes
{
	/// <summary>
	/// Holds no fields: all state lives in the database files, so one instance can serve any number
	/// of accounts.
	/// </summary>
	public class Fichiers
	{
		/// <summary>
		/// Shows the inner exception, if any, in its own message box. Then it shows one message box
		/// per SqlCeError, listing its HRESULT in hex, message, native error, source, and its
		/// non-zero numeric and non-empty string parameters.
		/// </summary>
		private void ShowSqlCeException( SqlCeException e)
		{
			SqlCeErrorCollection errorCollection = e.Errors;

			StringBuilder bldr = new StringBuilder();

			Exception inner = e.InnerException;

			if (null != inner)
			{
				MessageBox.Show("Inner Exception: " + inner.ToString());
			}

			// Enumerate the errors to a message box.
			foreach (SqlCeError err in errorCollection)
			{
				bldr.Append("\n Error Code: " + err.HResult.ToString("X"));
				bldr.Append("\n Message   : " + err.Message);
				bldr.Append("\n Minor Err.: " + err.NativeError);
				bldr.Append("\n Source    : " + err.Source);

				foreach (int numPar in err.NumericErrorParameters)
				{
					// Zero parameters are skipped, so an error with numeric parameters {0, 25, 0}
					// prints only the 25 line.
					if (0 != numPar) bldr.Append("\n Num. Par. : " + numPar);
				}

				foreach (string errPar in err.ErrorParameters)
				{
					if (String.Empty != errPar) bldr.Append("\n Err. Par. : " + errPar);
				}

				MessageBox.Show(bldr.ToString());
				// Clears the builder so the next error's box starts empty instead of repeating the
				// previous error's lines.
				bldr.Remove(0,bldr.Length);
			}
		}
		/// <summary>
		/// Builds an NText parameter; a null string is stored as DBNull.Value so it is written as
		/// SQL NULL.
		/// </summary>
		private SqlCeParameter ParamTexte ( string nom, string valeur )
		{
			SqlCeParameter p = new SqlCeParameter(nom, SqlDbType.NText);
			if ( valeur == null ) p.Value = DBNull.Value;
			else p.Value = valeur;
			return p;
		}
		/// <summary>
		/// The single folder where account files live; paths are built by plain concatenation, so
		/// callers pass bare names such as Compte1.sdf.
		/// </summary>
		private string Racine()
		{
			return "\\My Documents\\";
		}
		/// <summary>
		/// Returns the bare names of the .sdf files in Racine that isFichierOK accepts; each
		/// candidate is opened and queried, so listing costs one database read per file.
		/// </summary>
		public ArrayList ListeComptes()
		{
			ArrayList retour = new ArrayList();
			string [] files = Directory.GetFiles(Racine(), "*.sdf");
			int nb = files.Length;
			for (int i=0; i<nb; i++)
			{
				string file = files[i];
				if ( isFichierOK(file) )
				{
					FileInfo fileI = new FileInfo(file);
					// FileInfo.Name drops the folder, giving Compte2.sdf from \My
					// Documents\Compte2.sdf, the form the other methods expect.
					retour.Add(fileI.Name);
				}
			}
			return retour;
		}
		/// <summary>
		/// A file is accepted only if its catalog lists all six tables that NewCompte creates;
		/// extra tables don't matter. A file that fails to open or query gives false after its
		/// error has been shown.
		/// </summary>
		private bool isFichierOK ( string FileName )
		{
			//DESCRIPTION
			//PARTICIPANTS
			//DEPENSES
			//A_PAYE
			//A_BENEFICIE
			//TRANSFERTS
			bool okD=false, okP=false,okE=false,okA1=false,okA2=false,okT=false;
			// FileName here is already a full path from Directory.GetFiles, so Racine is not added
			// as in the other methods.
			String connectionString = "Data Source=" + FileName;
			SqlCeConnection conx = new SqlCeConnection(connectionString);
			SqlCeDataAdapter da = new SqlCeDataAdapter();
			DataSet ds = new DataSet();
			try
			{
				// The Name column of MSysObjects is read as the list of table names matched below.
				string SQL =
					@"SELECT Name FROM MSysObjects";
				da.SelectCommand = new SqlCeCommand();
				da.SelectCommand.Connection = conx;
				da.SelectCommand.CommandText = SQL;
				da.Fill(ds,"msysobjects");
				DataTable dt = ds.Tables["msysobjects"];
				foreach ( DataRow dr in dt.Rows )
				{
					string fName = dr["Name"].ToString();
					// Exact, case-sensitive matches; each hit sets one flag, and a repeated name
					// just sets it again.
					if ( fName == "DESCRIPTION" )
					{
						okD=true;
					}
					else if ( fName == "PARTICIPANTS" ) 
					{
						okP=true;
					}
					else if ( fName == "DEPENSES" )
					{
						okE=true;
					}
					else if ( fName == "A_PAYE" )
					{
						okA1=true;
					}
					else if ( fName == "A_BENEFICIE" )
					{
						okA2=true;
					}
					else if ( fName == "TRANSFERTS" )
					{
						okT=true;
					}
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				// Fill opens and closes the connection on its own, so only the command and adapter
				// are disposed here.
				da.SelectCommand.Dispose();
				da.Dispose();
			}
			// All six flags must be set: for a file with only DESCRIPTION and PARTICIPANTS, okE
			// stays false and ListeComptes leaves the file out.
			if ( okD && okP && okE && okA1 && okA2 && okT )
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Finds the first free name CompteN.sdf counting from 1: with Compte1 and Compte3 present
		/// it returns Compte2.sdf. Only existence is checked, so a gap left by a deleted file is
		/// reused.
		/// </summary>
		public string ComputeNewFileName()
		{
			int i = 1;
			while ( File.Exists(Racine() + "Compte" + i + ".sdf") )
			{
				i++;
			}
			return "Compte" + i + ".sdf";
		}
		/// <summary>
		/// Creates the database file, then its six tables on one connection, and returns true only
		/// after the last CREATE succeeds. The table names here must match those isFichierOK
		/// checks, or new accounts would not be listed.
		/// </summary>
		public bool NewCompte ( string shortFileName )
		{
			bool retour = false;
			string fileName = Racine() + shortFileName;
			// CreateDatabase runs outside the try, so any exception from it reaches the caller
			// instead of being shown.
			SqlCeEngine en = new SqlCeEngine("Data Source = " + fileName);
			en.CreateDatabase();
			en.Dispose();
			
			SqlCeConnection connx=null;
			// create a table.
			try
			{
				// Load the database.
				connx = new SqlCeConnection("Data Source = " + fileName);
				connx.Open();
				SqlCeCommand cmd = connx.CreateCommand();
				// DESCRIPTION holds the account's free-text description, rewritten as a whole by
				// the two-argument descriptionCompte.
				cmd.CommandText = "CREATE TABLE DESCRIPTION (DESCRIPTION ntext)";
				cmd.ExecuteNonQuery();
				// IDENTITY(1,1) ids start at 1 and grow by 1; the add methods rely on the newest
				// row having the highest id.
				cmd.CommandText = "CREATE TABLE PARTICIPANTS (ID_P int IDENTITY(1,1) PRIMARY KEY, NOM ntext, PART int, LAST_UPDATE datetime)";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "CREATE TABLE DEPENSES (ID_D int IDENTITY(1,1) PRIMARY KEY, LIBELLE ntext, MONTANT money, DATE datetime, LAST_UPDATE datetime)";
				cmd.ExecuteNonQuery();
				// Tables are created in dependency order: A_PAYE, A_BENEFICIE and TRANSFERTS
				// reference DEPENSES and PARTICIPANTS, which must exist first.
				cmd.CommandText = "CREATE TABLE A_PAYE (ID_D int REFERENCES DEPENSES(ID_D), ID_P int REFERENCES PARTICIPANTS(ID_P), PART int, MONTANT money)";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "CREATE TABLE A_BENEFICIE (ID_D int REFERENCES DEPENSES(ID_D), ID_P int REFERENCES PARTICIPANTS(ID_P), PART int, MONTANT money)";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "CREATE TABLE TRANSFERTS (ID_T int IDENTITY(1,1) PRIMARY KEY, DE_ID_P int REFERENCES PARTICIPANTS(ID_P), A_ID_P int REFERENCES PARTICIPANTS(ID_P), LIBELLE ntext, MONTANT money, DATE datetime, LAST_UPDATE datetime)";
				cmd.ExecuteNonQuery();
				// If a CREATE fails midway, the file keeps only the earlier tables and retour
				// stays false; isFichierOK then rejects that file.
				retour = true;
			}
			catch (SqlCeException e)
			{
				ShowSqlCeException(e);

			}
			finally
			{
				if ( connx != null ) connx.Close();
			}
			return retour;
		}
		/// <summary>
		/// Removes the file outright; any exception from File.Delete reaches the caller.
		/// </summary>
		public void deleteCompte ( string fileName )
		{
			File.Delete(Racine()+fileName);
		}
		/// <summary>
		/// Any exception from File.Move, such as a missing source or an existing target, becomes
		/// false without a message.
		/// </summary>
		public bool renommerCompte ( string oldFileName, string newFileName ) 
		{
			bool retour = true;
			try
			{
				File.Move(Racine()+oldFileName,Racine()+newFileName);
			}
			catch (Exception)
			{
				retour = false;
			}
			return retour;
		}
		/// <summary>
		/// Returns the first row's DESCRIPTION, or an empty string when the table is empty or the
		/// read fails. A NULL value also comes back empty, since DBNull's ToString gives an empty
		/// string.
		/// </summary>
		public string descriptionCompte ( string filename )
		{
			string retour = "";
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = new SqlCeConnection(connectionString);
			SqlCeDataAdapter da = new SqlCeDataAdapter();
			DataSet ds = new DataSet();

			try
			{ 
				string SQL =
					@"SELECT DESCRIPTION FROM DESCRIPTION";
				da.SelectCommand = new SqlCeCommand();
				da.SelectCommand.Connection = conx;
				da.SelectCommand.CommandText = SQL;
				da.Fill(ds,"DESCRIPTION");
				DataTable dt = ds.Tables["DESCRIPTION"];
				if ( dt.Rows.Count > 0 )
				{
					DataRow dr = dt.Rows[0];
					retour = dr["DESCRIPTION"].ToString();
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				da.SelectCommand.Dispose();
				da.Dispose();
			}
			return retour;
		}
		/// <summary>
		/// Write overload: reads the current text and stops with true when it already equals
		/// description. Otherwise it deletes every row and inserts one row holding the new text.
		/// </summary>
		public bool descriptionCompte ( string filename, string description )
		{
			bool retour = false;
			string curDesc = descriptionCompte ( filename );
			// Ordinal string equality; the value read is never null, so a null description always
			// goes on to rewrite, storing NULL through ParamTexte.
			if ( curDesc == description )
			{
				retour = true;
			}
			else
			{
				SqlCeConnection conx = null;
				conx = new SqlCeConnection("Data Source=" + Racine() + filename);
				try
				{
					SqlCeCommand cmd = conx.CreateCommand();
					string SQL = @"DELETE FROM DESCRIPTION";
					cmd.CommandText = SQL;
					conx.Open();
					cmd.ExecuteNonQuery();
					retour = true;
				}
				catch (SqlCeException ex)
				{
					ShowSqlCeException(ex);
				}
				finally
				{
					// The connection is closed between the two statements and reopened for the
					// insert, each step in its own try.
					if ( conx.State == ConnectionState.Open ) conx.Close();
				}
				try
				{
					SqlCeCommand cmd = conx.CreateCommand();
					string SQL = @"INSERT INTO DESCRIPTION(DESCRIPTION) VALUES(@description)";
					cmd.CommandText = SQL;
					cmd.Parameters.Add(ParamTexte("@description", description));
					conx.Open();
					cmd.ExecuteNonQuery();
					retour = true;
				}
				catch (SqlCeException ex)
				{
					ShowSqlCeException(ex);
				}
				finally
				{
					if ( conx.State == ConnectionState.Open ) conx.Close();
				}
			}
			return retour;
		}
		/// <summary>
		/// Counts participant rows by loading every ID_P; a failed read also returns 0.
		/// </summary>
		public int nbParticipants ( string filename )
		{
			int nbP = 0;
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = new SqlCeConnection(connectionString);
			SqlCeDataAdapter da = new SqlCeDataAdapter();
			DataSet ds = new DataSet();

			try
			{ 
				string SQL =
					@"SELECT ID_P FROM PARTICIPANTS";
				da.SelectCommand = new SqlCeCommand();
				da.SelectCommand.Connection = conx;
				da.SelectCommand.CommandText = SQL;
				da.Fill(ds,"PARTICIPANTS");
				DataTable dt = ds.Tables["PARTICIPANTS"];
				nbP = dt.Rows.Count;
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				da.SelectCommand.Dispose();
				da.Dispose();
			}
			return nbP;
		}
		/// <summary>
		/// Reads every participant into unParticipant records in the order the query returns them.
		/// That order is the slot order of getDepenseInfo's share lists and of ajouterDepense,
		/// which both call this method.
		/// </summary>
		public ArrayList listParticipants ( string filename )
		{
			ArrayList retour = new ArrayList();
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = new SqlCeConnection(connectionString);
			SqlCeDataAdapter da = new SqlCeDataAdapter();
			DataSet ds = new DataSet();
			try
			{ 
				string SQL =
					@"SELECT ID_P,NOM, PART FROM PARTICIPANTS";
				da.SelectCommand = new SqlCeCommand();
				da.SelectCommand.Connection = conx;
				da.SelectCommand.CommandText = SQL;
				da.Fill(ds,"PARTICIPANTS");
				DataTable dt = ds.Tables["PARTICIPANTS"];
				foreach ( DataRow dr in dt.Rows)
				{
					// A NULL PART converts from an empty string and throws FormatException, which
					// passes the SqlCeException catch and reaches the caller.
					int id_p = Convert.ToInt32(dr["ID_P"].ToString());
					string nom = dr["NOM"].ToString();
					int part = Convert.ToInt32(dr["PART"].ToString());
					unParticipant up = new unParticipant();
					up.id = id_p;
					up.nom = nom;
					up.part = part;
					retour.Add(up);
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				da.SelectCommand.Dispose();
				da.Dispose();
			}
			return retour;
		}
		/// <summary>
		/// Adds a participant unless a row already matches the name, and returns the new ID_P, or 0
		/// when the name is taken or a step fails.
		/// </summary>
		public int ajouterParticipant ( string filename, string nom, int part )
		{
			int id_p = 0;
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				// LIKE with the raw name makes % and _ act as wildcards, so a name such as A%
				// matches every name starting with A.
				string SQL = @"SELECT * FROM PARTICIPANTS WHERE NOM LIKE @nom";
				SqlCeDataAdapter da = new SqlCeDataAdapter(SQL,conx);
				da.SelectCommand.Parameters.Add(ParamTexte("@nom", nom));
				DataSet ds = new DataSet();
				da.Fill(ds,"PARTICIPANTS");
				DataTable dt = ds.Tables["PARTICIPANTS"];
				if ( dt.Rows.Count > 0 )
				{
					MessageBox.Show("ERROR: this name already exist");
				}
				else
				{
					SqlCeCommand cmd = conx.CreateCommand();
					// LAST_UPDATE is stamped by the database clock through GETDATE().
					SQL = @"INSERT INTO PARTICIPANTS(NOM, PART, LAST_UPDATE) VALUES(@nom, "
						+part+" , GETDATE())";
					cmd.CommandText = SQL;
					cmd.Parameters.Add(ParamTexte("@nom", nom));
					// Opened explicitly so the insert and the id query below share one open
					// connection; the Fill above opened and closed it on its own.
					conx.Open();
					cmd.ExecuteNonQuery();
					SqlCeDataAdapter dar = new SqlCeDataAdapter();
					DataSet dsr = new DataSet();
					try
					{
						// The new id is the highest: IDENTITY ids only grow, while LAST_UPDATE
						// can tie or go back with the clock.
						SQL =  "SELECT ID_P FROM PARTICIPANTS ORDER BY ID_P DESC";
						dar.SelectCommand = new SqlCeCommand();
						dar.SelectCommand.Connection = conx;
						dar.SelectCommand.CommandText = SQL;
						dar.Fill(dsr,"PARTICIPANTS");
						DataTable dtr = dsr.Tables["PARTICIPANTS"];
						// Rows[0] is the largest ID_P, the row just inserted as long as no other
						// insert runs in between; the insert guarantees the table is not empty.
						DataRow dr = dtr.Rows[0];
						id_p = Convert.ToInt32(dr["ID_P"].ToString());
					}
					catch (SqlCeException ex)
					{
						ShowSqlCeException(ex);
					}
					finally
					{
						dar.SelectCommand.Dispose();
						dar.Dispose();
					}
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				// Closes only if still open; paths that used Fill alone have already left it
				// closed.
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return id_p;
		}
		/// <summary>
		/// Renames and re-weights one participant. The name is refused only when its first match
		/// belongs to another id, so keeping one's own name passes.
		/// </summary>
		public bool modifierParticipant ( string filename,int id_p, string nouveauNom, int nouvellePart )
		{
			bool retour = false;
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				bool nomPris=false;
				string SQL = @"SELECT ID_P FROM PARTICIPANTS WHERE NOM LIKE @nom";
				SqlCeDataAdapter da = new SqlCeDataAdapter(SQL,conx);
				da.SelectCommand.Parameters.Add(ParamTexte("@nom", nouveauNom));
				DataSet ds = new DataSet();
				da.Fill(ds,"PARTICIPANTS");
				DataTable dt = ds.Tables["PARTICIPANTS"];
				// Only the first returned match is compared with id_p; for a taken name retour
				// stays false and nothing is updated.
				if ( dt.Rows.Count > 0 )
				{
					DataRow dr = dt.Rows[0];
					int i_id_p = Convert.ToInt32(dr["ID_P"].ToString());
					if ( id_p != i_id_p )
					{
						MessageBox.Show("ERROR: this name already exist");
						nomPris=true;
					}
				}
				if ( nomPris )
				{
					retour = false;
				}
				else
				{
					SqlCeCommand cmd = conx.CreateCommand();
					// Only NOM and PART change, not LAST_UPDATE; an id with no row updates nothing
					// and still returns true.
					SQL = @"UPDATE PARTICIPANTS SET NOM = @nom, PART = "+nouvellePart+" WHERE ID_P = "+id_p;
					cmd.CommandText = SQL;
					cmd.Parameters.Add(ParamTexte("@nom", nouveauNom));
					conx.Open();
					cmd.ExecuteNonQuery();
					retour = true;
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return retour;
		}
		/// <summary>
		/// True only when no A_PAYE, A_BENEFICIE or TRANSFERTS row refers to the participant. The
		/// checks stop at the first table with a hit, and any failure gives false.
		/// </summary>
		public bool verifSupprimerParticipant ( string filename, int id_p )
		{
			bool retour = false;
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			SqlCeDataAdapter da=null;
			SqlCeDataAdapter da2=null;
			SqlCeDataAdapter da3=null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				string SQL = @"SELECT ID_P FROM A_PAYE WHERE ID_P = "+id_p;
				da = new SqlCeDataAdapter(SQL,conx);
				DataSet ds = new DataSet();
				da.Fill(ds,"A_PAYE");
				DataTable dt = ds.Tables["A_PAYE"];
				if (dt.Rows.Count == 0 )
				{
					SQL = @"SELECT ID_P FROM A_BENEFICIE WHERE ID_P = "+id_p;
					da2 = new SqlCeDataAdapter(SQL,conx);
					DataSet ds2 = new DataSet();
					da2.Fill(ds2,"A_BENEFICIE");
					DataTable dt2 = ds2.Tables["A_BENEFICIE"];
					if ( dt2.Rows.Count == 0 )
					{
						SQL = @"SELECT DE_ID_P,A_ID_P FROM TRANSFERTS WHERE DE_ID_P = "+id_p
							+" OR A_ID_P = "+id_p;
						da3 = new SqlCeDataAdapter(SQL,conx);
						DataSet ds3 = new DataSet();
						da3.Fill(ds3,"TRANSFERTS");
						DataTable dt3 = ds3.Tables["TRANSFERTS"];
						if ( dt3.Rows.Count == 0 )
						{
							retour = true;
						}
					}
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				// Adapters exist only for the checks that ran, hence the null tests.
				if ( da != null) da.Dispose();
				if ( da2 != null) da2.Dispose();
				if ( da3 != null) da3.Dispose();
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return retour;
		}
		/// <summary>
		/// Deletes the row by id; verifSupprimerParticipant tells beforehand whether shares or
		/// transfers still refer to it. An id with no row deletes nothing and still returns true.
		/// </summary>
		public bool supprimerParticipant ( string filename, int id_p )
		{
			bool retour = false;
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				SqlCeCommand cmd = conx.CreateCommand();
				string SQL = @"DELETE FROM PARTICIPANTS WHERE ID_P = "+id_p;
				cmd.CommandText = SQL;
				conx.Open();
				cmd.ExecuteNonQuery();
				retour = true;
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return retour;
		}
		/// <summary>
		/// Linear search by id giving the list position, or -1 when absent: with ids [4, 7, 9], id
		/// 7 gives 1 and id 5 gives -1.
		/// </summary>
		public int indexOfParticipant ( ArrayList lP, int id_p )
		{
			int retour = -1;
			int nbP = lP.Count;
			for ( int i=0; i<nbP; i++)
			{
				unParticipant up = (unParticipant) lP[i];
				if ( up.id == id_p )
				{
					retour = i;
					break;
				}
			}
			return retour;
		}
		/// <summary>
		/// Reads every expense into uneDepense records without its shares; getDepenseInfo loads
		/// those.
		/// </summary>
		public ArrayList listDepenses ( string filename )
		{
			ArrayList retour = new ArrayList();
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = new SqlCeConnection(connectionString);
			SqlCeDataAdapter da = new SqlCeDataAdapter();
			DataSet ds = new DataSet();
			try
			{ 
				string SQL =
					@"SELECT ID_D,DATE,LIBELLE,MONTANT FROM DEPENSES";
				da.SelectCommand = new SqlCeCommand();
				da.SelectCommand.Connection = conx;
				da.SelectCommand.CommandText = SQL;
				da.Fill(ds,"DEPENSES");
				DataTable dt = ds.Tables["DEPENSES"];
				foreach ( DataRow dr in dt.Rows)
				{
					int id_d = Convert.ToInt32(dr["ID_D"].ToString());
					// Values go through ToString and back, so DATE and MONTANT are parsed with the
					// current culture's formats.
					DateTime date = Convert.ToDateTime(dr["DATE"].ToString());
					string libelle = dr["LIBELLE"].ToString();
					double montant = Convert.ToDouble(dr["MONTANT"].ToString());
					uneDepense ud = new uneDepense();
					ud.id = id_d;
					ud.libelle = libelle;
					ud.montant = montant;
					ud.date = date;
					retour.Add(ud);
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				da.SelectCommand.Dispose();
				da.Dispose();
			}
			return retour;
		}
		/// <summary>
		/// Same search as indexOfParticipant, over uneDepense ids.
		/// </summary>
		public int indexOfDepense ( ArrayList lD, int id_d )
		{
			int retour = -1;
			int nbD = lD.Count;
			for ( int i=0; i<nbD; i++)
			{
				uneDepense ud = (uneDepense) lD[i];
				if ( ud.id == id_d )
				{
					retour = i;
					break;
				}
			}
			return retour;
		}
		public uneDepenseComplete getDepenseInfo ( string filename, int id_d )
		{
			// udc is only created when its DEPENSES row is found, and the share lists below are
			// filled on it; without that row the result is null.
			ArrayList aP = listParticipants(filename);
			// aP fixes the slot order: slot i of ap_pp, ap_pv, ab_pp and ab_pv belongs to aP[i],
			// and nbP is the number of slots.
			int nbP = aP.Count;
			uneDepenseComplete udc = null;
			// get depense
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = new SqlCeConnection(connectionString);
			SqlCeDataAdapter da = new SqlCeDataAdapter();
			DataSet ds = new DataSet();
			try
			{ 
				string SQL =
					@"SELECT DATE,LIBELLE,MONTANT FROM DEPENSES WHERE ID_D = "+id_d;
				da.SelectCommand = new SqlCeCommand();
				da.SelectCommand.Connection = conx;
				da.SelectCommand.CommandText = SQL;
				da.Fill(ds,"DEPENSES");
				DataTable dt = ds.Tables["DEPENSES"];
				if ( dt.Rows.Count > 0 )
				{
					DataRow dr = dt.Rows[0];
					DateTime date = Convert.ToDateTime(dr["DATE"].ToString());
					string libelle = dr["LIBELLE"].ToString();
					double montant = Convert.ToDouble(dr["MONTANT"].ToString());
					udc = new uneDepenseComplete();
					udc.id = id_d;
					udc.libelle = libelle;
					udc.montant = montant;
					udc.date = date;
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				da.SelectCommand.Dispose();
				da.Dispose();
			}
			// A missing DEPENSES row or a failed read ends here with null, before any share list
			// is touched.
			if ( udc == null ) return null;
			// preparer tableaux
			for ( int i=0; i<nbP; i++)
			{
				// Every slot starts at 0 and 0.0, so a participant with no A_PAYE row reads as
				// paying nothing; the slots must exist before the indexed writes below.
				udc.ap_pp.Add(0);
				udc.ap_pv.Add(0.0);
			}
			// get avance paiement
			SqlCeDataAdapter da1 = new SqlCeDataAdapter();
			DataSet ds1 = new DataSet();
			try
			{ 
				string SQL =
					@"SELECT ID_P,PART,MONTANT FROM A_PAYE WHERE ID_D = "+id_d;
				da1.SelectCommand = new SqlCeCommand();
				da1.SelectCommand.Connection = conx;
				da1.SelectCommand.CommandText = SQL;
				da1.Fill(ds1,"A_PAYE");
				DataTable dt = ds1.Tables["A_PAYE"];
				foreach ( DataRow dr in dt.Rows)
				{
					int id_p = Convert.ToInt32(dr["ID_P"].ToString());
					int paiement_p = Convert.ToInt32( dr["PART"].ToString());
					double paiement_v = Convert.ToDouble( dr["MONTANT"].ToString());
					// Rows for an id not in aP (pos_p is -1) are ignored, and a second row for the
					// same participant overwrites the first.
					int pos_p = indexOfParticipant(aP,id_p);
					if ( pos_p >= 0 )
					{
						udc.ap_pp[pos_p] = paiement_p;
						udc.ap_pv[pos_p] = paiement_v;
					}
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				da1.SelectCommand.Dispose();
				da1.Dispose();
			}
			// get avance beneficiation
			for ( int i=0; i<nbP; i++)
			{
				udc.ab_pp.Add(0);
				udc.ab_pv.Add(0.0);
			}
			// The benefit side repeats the same fill on A_BENEFICIE, into the lists padded to nbP
			// just above.
			SqlCeDataAdapter da2 = new SqlCeDataAdapter();
			DataSet ds2 = new DataSet();
			try
			{ 
				string SQL =
					@"SELECT ID_P,PART,MONTANT FROM A_BENEFICIE WHERE ID_D = "+id_d;
				da2.SelectCommand = new SqlCeCommand();
				da2.SelectCommand.Connection = conx;
				da2.SelectCommand.CommandText = SQL;
				da2.Fill(ds2,"A_BENEFICIE");
				DataTable dt = ds2.Tables["A_BENEFICIE"];
				foreach ( DataRow dr in dt.Rows)
				{
					int id_p = Convert.ToInt32(dr["ID_P"].ToString());
					int beneficiation_p = Convert.ToInt32( dr["PART"].ToString());
					double beneficiation_v = Convert.ToDouble( dr["MONTANT"].ToString());
					int pos_p = indexOfParticipant(aP,id_p);
					if ( pos_p >= 0 )
					{
						udc.ab_pp[pos_p] = beneficiation_p;
						udc.ab_pv[pos_p] = beneficiation_v;
					}
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				da2.SelectCommand.Dispose();
				da2.Dispose();
			}
			return udc;
		}
		/// <summary>
		/// Inserts the expense row, reads back its new ID_D, then adds A_PAYE and A_BENEFICIE rows
		/// for each participant with a non-zero part or amount. Returns the new id, or 0 if the
		/// insert failed.
		/// </summary>
		public int ajouterDepense ( string filename, uneDepenseComplete udc )
		{
			int id_d=0;
			// recuperer liste des participants en memoire

			ArrayList aP = listParticipants(filename);

			// charger dans la bdd
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				conx.Open();
				// ajout entree principale
				SqlCeCommand cmd = conx.CreateCommand();
				// MONTANT and the quoted DATE are written as literal text through
				// MyConvert.ToSqlCeString; only LIBELLE is a parameter.
				string SQL = @"INSERT INTO DEPENSES(LIBELLE,MONTANT,DATE,LAST_UPDATE) VALUES(@libelle,"
					+MyConvert.ToSqlCeString(udc.montant)+",'"
					+MyConvert.ToSqlCeString(udc.date)+"',GETDATE())";
				cmd.CommandText = SQL;
				cmd.Parameters.Add(ParamTexte("@libelle", udc.libelle));
				cmd.ExecuteNonQuery();
				// recuperation id
				SqlCeDataAdapter dar = new SqlCeDataAdapter();
				DataSet dsr = new DataSet();
				try
				{
					// As for participants, the new expense id is the highest one.
					SQL =  "SELECT ID_D FROM DEPENSES ORDER BY ID_D DESC";
					dar.SelectCommand = new SqlCeCommand();
					dar.SelectCommand.Connection = conx;
					dar.SelectCommand.CommandText = SQL;
					dar.Fill(dsr,"DEPENSES");
					DataTable dtr = dsr.Tables["DEPENSES"];
					DataRow drr = dtr.Rows[0];
					id_d = Convert.ToInt32(drr["ID_D"].ToString());
				}
				catch (SqlCeException ex)
				{
					ShowSqlCeException(ex);
				}
				finally
				{
					dar.SelectCommand.Dispose();
					dar.Dispose();
				}
				// Secu ajout liste param
				int nbP = aP.Count;
				// boucle sur tous les participants
				try
				{
					// Slot i of udc's four lists must match aP[i], and each list needs at least
					// nbP entries, as getDepenseInfo builds them.
					for ( int i=0; i<nbP; i++)
					{
						// recuperation des infos
						unParticipant up = (unParticipant) aP[i];
						int id_p = up.id;
						int paiement_p =  Convert.ToInt32(udc.ap_pp[i]);
						double paiement_v = Convert.ToDouble(udc.ap_pv[i]);
						// A row is written when either the coefficient or the amount is positive:
						// part 0 with amount 12.5 still gets a row, part 0 with 0.0 gets none.
						if ( paiement_p > 0 || paiement_v > 0)
						{
							// si paiement est sup a zero alors on ajoute l'entree
							SqlCeCommand cmd2 = conx.CreateCommand();
							SQL = @"INSERT INTO A_PAYE(ID_D, ID_P, PART, MONTANT) VALUES("
								+id_d+","+id_p+","+paiement_p+","+MyConvert.ToSqlCeString(paiement_v)+")";
							cmd2.CommandText = SQL;
							cmd2.ExecuteNonQuery();
						}
						int beneficiation_p =  Convert.ToInt32(udc.ab_pp[i]);
						double beneficiation_v = Convert.ToDouble(udc.ab_pv[i]);
						if ( beneficiation_p > 0 || beneficiation_v > 0)
						{
							// si beneficiation est sup a zero alors on ajoute l'entree
							SqlCeCommand cmd2 = conx.CreateCommand();
							SQL = @"INSERT INTO A_BENEFICIE(ID_D, ID_P, PART, MONTANT) VALUES("
								+id_d+","+id_p+","+beneficiation_p+","+MyConvert.ToSqlCeString(beneficiation_v)+")";
							cmd2.CommandText = SQL;
							cmd2.ExecuteNonQuery();
						}
					}
				}
				catch (SqlCeException ex)
				{
					ShowSqlCeException(ex);
				}
				finally
				{
					// This inner finally already closes the connection, so the outer one finds it
					// closed.
					if ( conx.State == ConnectionState.Open ) conx.Close();
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return id_d;
		}
		/// <summary>
		/// Rewrites an expense: updates its main row, deletes all its share rows and reinserts the
		/// non-zero ones. lP must be in the same order as udc's share lists, and retour turns true
		/// once the main row is updated.
		/// </summary>
		public bool modifierDepense ( string filename, uneDepenseComplete udc, ArrayList lP )
		{
			bool retour = false;
			// charger dans la bdd
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				conx.Open();
				// modif entree principale
				SqlCeCommand cmd = conx.CreateCommand();
				string SQL = @"UPDATE DEPENSES SET LIBELLE = @libelle , "
					+"MONTANT = "+MyConvert.ToSqlCeString(udc.montant)+", "
					+"DATE = '"+MyConvert.ToSqlCeString(udc.date)+"' "
					+"WHERE ID_D = "+udc.id;
				cmd.CommandText = SQL;
				cmd.Parameters.Add(ParamTexte("@libelle", udc.libelle));
				cmd.ExecuteNonQuery();
				retour = true;
				// suppression list param
				SqlCeCommand cmd2 = conx.CreateCommand();
				// Deleting then reinserting means a participant whose share dropped to zero loses
				// his row rather than keeping a zero row.
				SQL = @"DELETE FROM A_PAYE WHERE ID_D = "+udc.id;
				cmd2.CommandText = SQL;
				cmd2.ExecuteNonQuery();
				SqlCeCommand cmd3 = conx.CreateCommand();
				SQL = @"DELETE FROM A_BENEFICIE WHERE ID_D = "+udc.id;
				cmd3.CommandText = SQL;
				cmd3.ExecuteNonQuery();
				// re ajout liste param
				int nbP = lP.Count;
				// boucle sur tous les participants
				for ( int i=0; i<nbP; i++)
				{
					// recuperation des infos
					unParticipant up = (unParticipant) lP[i];
					int id_p = up.id;
					int paiement_p =  Convert.ToInt32(udc.ap_pp[i]);
					double paiement_v = Convert.ToDouble(udc.ap_pv[i]);
					if ( paiement_p > 0 || paiement_v > 0)
					{
						// si paiement est sup a zero alors on ajoute l'entree
						SqlCeCommand cmd4 = conx.CreateCommand();
						SQL = @"INSERT INTO A_PAYE(ID_D, ID_P, PART, MONTANT) VALUES("
							+udc.id+","+id_p+","+paiement_p+","+MyConvert.ToSqlCeString(paiement_v)+")";
						cmd4.CommandText = SQL;
						cmd4.ExecuteNonQuery();
					}
					int beneficiation_p =  Convert.ToInt32(udc.ab_pp[i]);
					double beneficiation_v = Convert.ToDouble(udc.ab_pv[i]);
					if ( beneficiation_p > 0 || beneficiation_v > 0)
					{
						// si beneficiation est sup a zero alors on ajoute l'entree
						SqlCeCommand cmd5 = conx.CreateCommand();
						SQL = @"INSERT INTO A_BENEFICIE(ID_D, ID_P, PART, MONTANT) VALUES("
							+udc.id+","+id_p+","+beneficiation_p+","+MyConvert.ToSqlCeString(beneficiation_v)+")";
						cmd5.CommandText = SQL;
						cmd5.ExecuteNonQuery();
					}
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return retour;
		}
		/// <summary>
		/// True only when no A_PAYE or A_BENEFICIE row refers to the expense; any failure gives
		/// false.
		/// </summary>
		public bool verifSupprimerDepense ( string filename, int id_d )
		{
			bool retour = false;
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			SqlCeDataAdapter da=null;
			SqlCeDataAdapter da2=null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				string SQL = @"SELECT ID_D FROM A_PAYE WHERE ID_D = "+id_d;
				da = new SqlCeDataAdapter(SQL,conx);
				DataSet ds = new DataSet();
				da.Fill(ds,"A_PAYE");
				DataTable dt = ds.Tables["A_PAYE"];
				if ( dt.Rows.Count == 0 )
				{
					SQL = @"SELECT ID_D FROM A_BENEFICIE WHERE ID_D = "+id_d;
					da2 = new SqlCeDataAdapter(SQL,conx);
					DataSet ds2 = new DataSet();
					da2.Fill(ds2,"A_BENEFICIE");
					DataTable dt2 = ds2.Tables["A_BENEFICIE"];
					if ( dt2.Rows.Count == 0 )
					{
						retour = true;
					}
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				if ( da != null) da.Dispose();
				if ( da2 != null) da2.Dispose();
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return retour;
		}
		/// <summary>
		/// With force, the expense's share rows are deleted first so their REFERENCES do not block
		/// the DEPENSES delete. Without force, only the main row is deleted, which fits an expense
		/// that verifSupprimerDepense found unreferenced.
		/// </summary>
		public bool supprimerDepense ( string filename, int id_d, bool force )
		{
			bool retour = false;
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				// supprimer les lignes reliées
				conx.Open();
				if (force)
				{
					SqlCeCommand cmd2 = conx.CreateCommand();
					string SQL = @"DELETE FROM A_PAYE WHERE ID_D = "+id_d;
					cmd2.CommandText = SQL;
					cmd2.ExecuteNonQuery();
					SqlCeCommand cmd3 = conx.CreateCommand();
					SQL = @"DELETE FROM A_BENEFICIE WHERE ID_D = "+id_d;
					cmd3.CommandText = SQL;
					cmd3.ExecuteNonQuery();
				}
				// ensuite supprimer entrée princ.
				SqlCeCommand cmd = conx.CreateCommand();
				string SQL2 = @"DELETE FROM DEPENSES WHERE ID_D = "+id_d;
				cmd.CommandText = SQL2;
				cmd.ExecuteNonQuery();
				retour = true;
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return retour;
		}
		/// <summary>
		/// The report of the expenses in ld and of every transfer, with lPaye and lSolde in lp
		/// order. A balance is what the participant paid less his share, plus the transfers he made,
		/// less those he received: a negative balance is an amount due to the group.
		/// </summary>
		public unBilan computeBilan ( string filename, ArrayList ld, ArrayList lp )
		{
			// The report's lists are sized to lp, and positions come from indexOfParticipant on
			// lp, so file participants missing from lp are skipped.
			unBilan b = new unBilan(lp.Count);
			// getDepenseInfo gives the shares in listParticipants order.
			ArrayList aP = listParticipants(filename);
			foreach ( uneDepense ud in ld )
			{
				uneDepenseComplete udc = getDepenseInfo(filename, ud.id);
				// Expenses whose row is gone since ld was read give null and are skipped.
				if ( udc == null ) continue;
				b.total += udc.montant;
				// Example: 30.0 with payer parts [1, 2] gives paye [10, 20]; beneficiary parts all
				// 0 with amounts [15, 15] give profite [15, 15], so the two balances change by -5
				// and +5.
				double[] paye = repartition(udc.montant, udc.ap_pp, udc.ap_pv);
				double[] profite = repartition(udc.montant, udc.ab_pp, udc.ab_pv);
				for ( int i=0; i<aP.Count; i++ )
				{
					// aP and lp may differ in order, so each aP slot is mapped to its lp position.
					int pos_p = indexOfParticipant(lp, ((unParticipant) aP[i]).id);
					if ( pos_p >= 0 )
					{
						b.lPaye[pos_p] += paye[i];
						b.lSolde[pos_p] += paye[i] - profite[i];
					}
				}
			}
			// A transfer raises the sender's balance and lowers the receiver's: 8.0 from A to B
			// adds 8 to A's balance and subtracts 8 from B's.
			foreach ( unTransfert ut in listTransferts(filename) )
			{
				int pos_de = indexOfParticipant(lp, ut.idp_de);
				int pos_a = indexOfParticipant(lp, ut.idp_a);
				if ( pos_de >= 0 ) b.lSolde[pos_de] += ut.montant;
				if ( pos_a >= 0 ) b.lSolde[pos_a] -= ut.montant;
			}
			return b;
		}
		/// <summary>
		/// Each participant's part of montant: in proportion to the coefficients when any is set,
		/// else the amounts themselves.
		/// </summary>
		private double[] repartition ( double montant, ArrayList parts, ArrayList valeurs )
		{
			// Example: montant 90 with parts [1, 2, 0] sums to 3 and gives [30, 60, 0]. With parts
			// [0, 0] and values [12.5, 7.5], the values are returned unchanged whatever montant
			// is. An empty parts list gives an empty array.
			double[] retour = new double[parts.Count];
			int totalParts = 0;
			foreach ( object part in parts ) totalParts += Convert.ToInt32(part);
			for ( int i=0; i<parts.Count; i++ )
			{
				// montant is a double, so the division stays floating point: 100 with parts [1, 2]
				// gives about 33.33 and 66.67.
				if ( totalParts > 0 ) retour[i] = montant * Convert.ToInt32(parts[i]) / totalParts;
				else retour[i] = Convert.ToDouble(valeurs[i]);
			}
			return retour;
		}
		/// <summary>
		/// Reads every transfer into unTransfert records; computeBilan uses their idp_de, idp_a and
		/// montant.
		/// </summary>
		public ArrayList listTransferts ( string filename )
		{
			ArrayList retour = new ArrayList();
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = new SqlCeConnection(connectionString);
			SqlCeDataAdapter da = new SqlCeDataAdapter();
			DataSet ds = new DataSet();
			try
			{ 
				string SQL =
					@"SELECT ID_T,DE_ID_P,A_ID_P,LIBELLE,MONTANT,DATE FROM TRANSFERTS";
				da.SelectCommand = new SqlCeCommand();
				da.SelectCommand.Connection = conx;
				da.SelectCommand.CommandText = SQL;
				da.Fill(ds,"TRANSFERTS");
				DataTable dt = ds.Tables["TRANSFERTS"];
				foreach ( DataRow dr in dt.Rows)
				{
					int id_t = Convert.ToInt32(dr["ID_T"].ToString());
					int de_id_p = Convert.ToInt32(dr["DE_ID_P"].ToString());
					int a_id_p = Convert.ToInt32(dr["A_ID_P"].ToString());
					string libelle = dr["LIBELLE"].ToString();
					double montant = Convert.ToDouble(dr["MONTANT"].ToString());
					DateTime date = Convert.ToDateTime(dr["DATE"].ToString());
					unTransfert ut = new unTransfert();
					ut.id = id_t;
					ut.idp_de = de_id_p;
					ut.idp_a =  a_id_p;
					ut.libelle = libelle;
					ut.montant = montant;
					ut.date = date;
					retour.Add(ut);
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				da.SelectCommand.Dispose();
				da.Dispose();
			}
			return retour;
		}		
		/// <summary>
		/// Inserts a transfer and returns its new ID_T, read back as the highest one, or 0 when the
		/// insert fails.
		/// </summary>
		public int ajouterTransfert ( string filename, unTransfert ut )
		{
			int id_t=0;
			// charger dans la bdd
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				conx.Open();
				// ajout entree principale
				SqlCeCommand cmd = conx.CreateCommand();
				// Both participant ids and the amount are written as literal text and the date is
				// quoted; the ids must name existing PARTICIPANTS rows for the REFERENCES to
				// accept the row.
				string SQL = @"INSERT INTO TRANSFERTS(DE_ID_P,A_ID_P,LIBELLE,MONTANT,DATE,LAST_UPDATE) VALUES("
					+ut.idp_de+","
					+ut.idp_a+",@libelle,"
					+MyConvert.ToSqlCeString(ut.montant)+",'"
					+MyConvert.ToSqlCeString(ut.date)+"',GETDATE())";
				cmd.CommandText = SQL;
				cmd.Parameters.Add(ParamTexte("@libelle", ut.libelle));
				cmd.ExecuteNonQuery();
				// recuperation id
				SqlCeDataAdapter dar = new SqlCeDataAdapter();
				DataSet dsr = new DataSet();
				try
				{
					// The new transfer id is the highest one.
					SQL =  "SELECT ID_T FROM TRANSFERTS ORDER BY ID_T DESC";
					dar.SelectCommand = new SqlCeCommand();
					dar.SelectCommand.Connection = conx;
					dar.SelectCommand.CommandText = SQL;
					dar.Fill(dsr,"TRANSFERTS");
					DataTable dtr = dsr.Tables["TRANSFERTS"];
					DataRow drr = dtr.Rows[0];
					id_t = Convert.ToInt32(drr["ID_T"].ToString());
				}
				catch (SqlCeException ex)
				{
					ShowSqlCeException(ex);
				}
				finally
				{
					dar.SelectCommand.Dispose();
					dar.Dispose();
				}
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return id_t;			
		}
		/// <summary>
		/// Rewrites every column except LAST_UPDATE for transfer ut.id; an id with no row still
		/// returns true.
		/// </summary>
		public bool modifierTransfert ( string filename, unTransfert ut )
		{
			bool retour = false;
			// charger dans la bdd
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				// modif entree principale
				SqlCeCommand cmd = conx.CreateCommand();
				string SQL = @"UPDATE TRANSFERTS SET DE_ID_P="+ut.idp_de+", A_ID_P="
					+ut.idp_a+", "
					+"LIBELLE=@libelle, "
					+"MONTANT="+MyConvert.ToSqlCeString(ut.montant)+", "
					+"DATE='"+MyConvert.ToSqlCeString(ut.date)+"' "
					+"WHERE ID_T = "+ut.id;
				cmd.CommandText = SQL;
				cmd.Parameters.Add(ParamTexte("@libelle", ut.libelle));
				conx.Open();
				cmd.ExecuteNonQuery();
				retour = true;
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return retour;
		}
		/// <summary>
		/// Only ut.id is used; the rest of the record is ignored.
		/// </summary>
		public bool supprimerTransfert ( string filename, unTransfert ut )
		{
			bool retour = false;
			string connectionString = "Data Source=" + Racine() + filename;
			SqlCeConnection conx = null;
			try
			{
				conx = new SqlCeConnection(connectionString);
				// supprimer entrée princ.
				SqlCeCommand cmd = conx.CreateCommand();
				string SQL2 = @"DELETE FROM TRANSFERTS WHERE ID_T = "+ut.id;
				cmd.CommandText = SQL2;
				conx.Open();
				cmd.ExecuteNonQuery();
				retour = true;
			}
			catch (SqlCeException ex)
			{
				ShowSqlCeException(ex);
			}
			finally
			{
				if ( conx.State == ConnectionState.Open ) conx.Close();
			}
			return retour;
		}
	}
}
