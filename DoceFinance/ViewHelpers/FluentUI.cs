namespace DoceFinance.ViewHelpers;

/// <summary>
/// Glyphs for the "FluentUI" icon font that MauiProgram registers, named after the icons the
/// converters show. The icon font file is not in the repository, so each glyph is the Unicode
/// symbol of the same meaning, which a fallback font draws.
/// </summary>
public static class FluentUI
{
    public const string checkmark_circle_20_regular = "\u2714";
    public const string warning_20_regular = "\u26A0";
    public const string dismiss_circle_20_regular = "\u2716";
    public const string question_circle_20_regular = "?";
}
