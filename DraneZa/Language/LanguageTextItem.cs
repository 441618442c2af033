/*
 * Holds one localized text entry: its id, text and tooltip.
 */
namespace DraneZa.Language
{
  public class LanguageTextItem
  {
    public int Id { get; set; }
    public string Text { get; set; }
    public string Tooltip { get; set; }
    public string TooltipCaption { get; set; }
  }
}
