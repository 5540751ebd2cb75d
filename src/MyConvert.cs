using System;

namespace NosComptes
{
  public class MyConvert
  {
    public static string ToSqlCeString(double d)
    { // The current culture may write 12,5, but the query needs 12.5.
      return d.ToString().Replace(",",".");
    }

    public static string ToSqlCeString(string s)
    { return s.Replace("'","''");
    }

    public static string ToSqlCeString(DateTime d)
    { return d.Month+"/"+d.Day+"/"+d.Year;
    }

    public static string ToFrmString(double d)
    { return d.ToString("f2");
    }

    public static string ToFrmStringD9(double d)
    { return d.ToString("f2").PadLeft(9,' ');
    }

    public static string ToFrmStringG19(string s)
    { if (s.Length > 16)
        { // Longer labels keep 16 characters plus three dots, so every result is 19 characters
          // wide.
          return s.Substring(0,16).PadRight(19,'.');
        }
      else
        return s.PadRight(19,'.');
    }

    public static string ToFrmString(DateTime d)
    { return d.ToString("d");
    }
  }
}
