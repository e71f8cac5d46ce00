namespace AgentClient.CrossCutting.SoftphoneInterface
{
    /// <summary>
    /// Keypad tones. The parts name the same tone in several ways (Tone1, Digit1, One), so the
    /// names share values; Default, None and InvalidTone all mean "no tone".
    /// </summary>
    public enum DualToneMultiFrequencyTones
    {
        Default = -1,
        None = Default,
        InvalidTone = Default,

        Tone0 = 0,
        Tone1 = 1,
        Tone2 = 2,
        Tone3 = 3,
        Tone4 = 4,
        Tone5 = 5,
        Tone6 = 6,
        Tone7 = 7,
        Tone8 = 8,
        Tone9 = 9,
        ToneStar = 10,
        ToneHashMark = 11,
        DigitA = 12,
        DigitB = 13,
        DigitC = 14,
        DigitD = 15,

        Digit0 = Tone0,
        Digit1 = Tone1,
        Digit2 = Tone2,
        Digit3 = Tone3,
        Digit4 = Tone4,
        Digit5 = Tone5,
        Digit6 = Tone6,
        Digit7 = Tone7,
        Digit8 = Tone8,
        Digit9 = Tone9,
        DigitStar = ToneStar,
        DigitHash = ToneHashMark,

        Null = Tone0,
        One = Tone1,
        Two = Tone2,
        Three = Tone3,
        Four = Tone4,
        Five = Tone5,
        Six = Tone6,
        Seven = Tone7,
        Eight = Tone8,
        Nine = Tone9,
        Star = ToneStar,
        Hatch = ToneHashMark,
        A = DigitA,
        B = DigitB,
        C = DigitC,
        D = DigitD
    }
}
