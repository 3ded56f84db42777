namespace Ixdavan.Infra
{
    /// <summary>
    /// A message that is logged as it is, without formatting.
    /// </summary>
    public struct NonFormattableString
    {
        public NonFormattableString(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public static explicit operator NonFormattableString(string value)
        {
            return new NonFormattableString(value);
        }
    }
}
