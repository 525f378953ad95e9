namespace StNotepad
{
    /// <summary>The symmetric algorithms SymmetricEncryption can use, in its switch's order.</summary>
    internal enum EncryptionType
    {
        Syvirio,
        Zalvinor,
        Garvilio,
        Galrarix
    }
}
