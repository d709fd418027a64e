namespace MHLab.Patch.Core.Versioning
{
    public interface IVersion
    {
    }

    public sealed class Version : IVersion
    {
        private readonly System.Version _version;

        /// <summary>
        /// Parses a dotted version of numbers, such as "1.2.3". Other text throws.
        /// </summary>
        public Version(string version)
        {
            _version = System.Version.Parse(version);
        }

        public override string ToString()
        {
            return _version.ToString();
        }
    }
}
