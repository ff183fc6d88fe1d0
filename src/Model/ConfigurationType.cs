/*
 * Kinds of stored configuration; Ftp is the only one, numbered from 1.
 */
namespace AutoFtp.Model
{
    public enum ConfigurationType
    {
        Ftp = 1
    }
}
