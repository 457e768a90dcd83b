// Stand-in for ObfuscatedDeclarations.ObfuscatedStringLiteral1..14 (hidden strings of 014's
// Configuration, Lizenzierung and NetworkLicenseBackgroundThread): placeholders made from the number.
public static class ObfuscatedDeclarations
{
    /// <summary>
    /// Each field's value comes only from Placeholder.For with that field's own number.
    /// </summary>
    public static readonly string ObfuscatedStringLiteral1 = HiddenStrings.Placeholder.For(1);
    public static readonly string ObfuscatedStringLiteral2 = HiddenStrings.Placeholder.For(2);
    public static readonly string ObfuscatedStringLiteral3 = HiddenStrings.Placeholder.For(3);
    public static readonly string ObfuscatedStringLiteral4 = HiddenStrings.Placeholder.For(4);
    public static readonly string ObfuscatedStringLiteral5 = HiddenStrings.Placeholder.For(5);
    public static readonly string ObfuscatedStringLiteral6 = HiddenStrings.Placeholder.For(6);
    public static readonly string ObfuscatedStringLiteral7 = HiddenStrings.Placeholder.For(7);
    public static readonly string ObfuscatedStringLiteral8 = HiddenStrings.Placeholder.For(8);
    public static readonly string ObfuscatedStringLiteral9 = HiddenStrings.Placeholder.For(9);
    public static readonly string ObfuscatedStringLiteral10 = HiddenStrings.Placeholder.For(10);
    public static readonly string ObfuscatedStringLiteral11 = HiddenStrings.Placeholder.For(11);
    public static readonly string ObfuscatedStringLiteral12 = HiddenStrings.Placeholder.For(12);
    public static readonly string ObfuscatedStringLiteral13 = HiddenStrings.Placeholder.For(13);
    public static readonly string ObfuscatedStringLiteral14 = HiddenStrings.Placeholder.For(14);
}
