/*
 * Builds the next numbered name for a prefix. It takes the highest integer after the last space
 * among names whose earlier text equals the prefix (0 if none) and returns the prefix, a space and
 * that number plus one.
 */
using System.Collections.Generic;
using TELDEVIA.CC.Core.Interfaces;

namespace TELDEVIA.CC.Core.Misc
{
  public static class AutoIncrementer
  {
    public static string FindNextIncrement(string text, List<INameable> names)
    {
      int hightestIncrement = 0;

      foreach (var name in names)
      {
        var split = name.Name.Split(' ');
        // Names without a space are skipped. "Zone 1", "Zone 3" and "Zone X" with text "Zone" give
        // "Zone 4".
        if (split.Length == 2)
        {
          if (split[0] == text)
          {
            if (int.TryParse(split[1], out int s))
            {
              if (s > hightestIncrement)
                hightestIncrement = s;
            }
          }
        }
        else if (split.Length >= 2)
        {
          // Splitting at the last space lets multi-word prefixes match, so "Clean Room 2" counts
          // for text "Clean Room".
          int index = name.Name.LastIndexOf(" ");
          string prefix = name.Name.Substring(0, index);
          string number = name.Name.Substring(index + 1);
          if (prefix == text)
          {
            if (int.TryParse(number, out int s))
            {
              if (s > hightestIncrement)
                hightestIncrement = s;
            }
          }
        }
      }

      hightestIncrement++;

      return text + " " + hightestIncrement.ToString();
    }
  }
}
