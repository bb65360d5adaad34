/*
 * Defines the INSTALLFOLDER property name as a shared string constant.
 */
namespace PelbeTor.Cli.Constants;

public class MsiProperties
{
    public const string INSTALLFOLDER = "INSTALLFOLDER";
}
