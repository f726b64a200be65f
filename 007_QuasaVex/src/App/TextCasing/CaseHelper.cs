using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Text;

namespace App.TextCasing
{
  #region CaseHelper
  /// <summary>
  /// Contains internal tool functions.
  /// </summary>
  internal static class CaseHelper
  {
    /// <summary>
    /// Makes the first character of the given string uppercase.
    /// </summary>
    /// <param name="s">The original string.</param>
    /// <returns>The returned string.</returns>
    internal static string CapitalizeFirst(string s)
    {            
      // Strings of zero or one character come back unchanged, so a one-letter word is not
      // capitalised.
      if(s.Length>1)
      {
        return s.Substring(0,1).ToUpper()+s.Substring(1);
      }
      else
      {
        return s;
      }
    }

    /// <summary>
    /// Formats the given string, for example
    /// 1. Removes "_" characters.
    /// 2. Makes the first character of all words uppercase if the original
    /// string contains blanks.
    /// </summary>
    /// <param name="s">The original string.</param>
    /// <returns>The returned string.</returns>
    internal static string SplitWords(string s)
    {
      //Replace "_" with blank
      s=s.Replace('_',' ');

      // Words separated by blanks or underscores are capitalised one by one, for example
      // "first_name" becomes "First Name".
      if(s.Contains(" "))
      {
        // Repeated separators give empty pieces, which are kept, so the number of blanks is
        // preserved.
        string[] strArray=s.Split(new char[]{' '});
        StringBuilder stb=new StringBuilder(s.Length);
        for(int n=0;n<strArray.Length;n++)
        {
          stb.Append(CapitalizeFirst(strArray[n]));
          if(n<strArray.Length-1)
          {
            stb.Append(' ');
          }
        }
        return stb.ToString();
      }
      else if(s.Length>2)
      {
        //Add blanks between lower characters followed by upper
        //characters
        bool isStart=false;
        // Index of the last capital written, used to tell a new word from a run of capitals.
        int lastUppercase=-1;
        StringBuilder stb=new StringBuilder(s.Length+10);
        // The first character is always capitalised. A capital that follows lower-case text starts
        // a new word, so "myValue" becomes "My Value". Capitals after the first in a run are
        // lowered, so "HTMLText" becomes "Htmltext".
        for(int n=0;n<s.Length;n++)
        {
          if(IsUpperChar(s[n]))
          {
            if(isStart && n-lastUppercase>1)
            {
              stb.Append(' ');
              stb.Append(s[n]);
              lastUppercase=n;
            }
            else
            {
              if(!isStart)
              {
                lastUppercase=n;
                isStart=true;
                if(n>0)
                {
                  stb.Append(' ');
                }
                stb.Append(s[n]);
              }
              else
              {
                lastUppercase=n;
                stb.Append(s[n].ToString().ToLower());
                isStart=true;
              }
            }
          }
          else
          {
            if(isStart)
            {
              stb.Append(s[n]);
            }
            else
            {
              stb.Append(s[n].ToString().ToUpper());
              isStart=true;
              lastUppercase=n;
            }
          }
        }
        return stb.ToString();
      }
      else
      {
        // Strings of two characters or fewer without blanks come back unchanged.
        return s;
      }
    }

    /// <summary>
    /// Digits and symbols count as uppercase, because ToUpper leaves them as they are.
    /// </summary>
    internal static bool IsUpperChar(char c)
    {
      return IsAllUpper(c.ToString());
    }

    internal static bool IsAllUpper(string s)
    {
      return s.ToUpper()==s;
    }
  }
  #endregion
}
