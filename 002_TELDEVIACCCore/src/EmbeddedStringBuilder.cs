/*
 * Wraps a StringBuilder to build text whose line breaks are always CRLF, with helpers for "name :
 * value" lines and fixed-format date and time fields.
 */
using System;
using System.Text;

namespace TELDEVIA.CC.Core
{
  public class EmbeddedStringBuilder
  {
    public const string PreferredLineFeed = "\r\n";

    private readonly StringBuilder sb = new StringBuilder();

    public void Append(string text)
    {
      sb.Append(text);
    }

    public void Append(int value)
    {
      sb.Append(value.ToString());
    }

    public void AppendLine()
    {
      sb.Append(PreferredLineFeed);
    }

    public void AppendLine(string text)
    {
      sb.Append(text);
      sb.Append(PreferredLineFeed);
    }

    /// <summary>
    /// Writes the name, " : ", the value and CRLF, so ("Flow", "28.3") gives "Flow : 28.3\r\n".
    /// </summary>
    public void AddNameValue(string name, string value)
    {
      sb.Append(name);
      sb.Append(" : ");
      sb.Append(value);
      sb.Append(PreferredLineFeed);
    }

    public void AppendNameValue(string name, uint value)
    {
      sb.Append(name);
      sb.Append(" : ");
      sb.Append(value.ToString());
      sb.Append(PreferredLineFeed);
    }

    public void AppendDate(DateTime dateTime)
    {
      sb.Append(GetDateString(dateTime));
    }

    public void AppendTime(DateTime dateTime)
    {
      sb.Append(GetTimeString(dateTime));
    }

    public string GetString()
    {
      return sb.ToString();
    }

    /// <summary>
    /// Month, day and four-digit year, each zero-padded and separated by slashes; month 3 and day 5
    /// start the text with "03/05/".
    /// </summary>
    public static string GetDateString(DateTime dateTime)
    {
      return $"{dateTime.Month:00}/{dateTime.Day:00}/{dateTime.Year:0000}";
    }

    /// <summary>
    /// Uses the 24-hour clock, because DateTime.Hour runs from 0 to 23, so 9:05:03 PM gives
    /// "21:05:03".
    /// </summary>
    public static string GetTimeString(DateTime dateTime)
    {
      return $"{dateTime.Hour:00}:{dateTime.Minute:00}:{dateTime.Second:00}";
    }
  }
}
