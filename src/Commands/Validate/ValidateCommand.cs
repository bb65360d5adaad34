/*
 * Declares ValidateCommand as an empty class without any members.
 */
namespace PelbeTor.Cli.Commands.Validate;

class ValidateCommand
{
}
