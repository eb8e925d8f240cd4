/*
 * Converts amounts between int and decimal text; parsing throws on text that is not an integer.
 */
namespace CynoRio.TaldeRix
{
  public class OgoneHelper
  {
    public static string AmountToString(int Amount)
    {
      return Amount.ToString();
    }

    public static int StringToAmount(string strAmount)
    {
      return int.Parse(strAmount);
    }
  } 
}
