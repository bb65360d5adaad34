/*
 * Raises an error naming the failed database operation, its numeric result code, and the Windows
 * system message for that code.
 */
using System.ComponentModel;

namespace PelbeTor.Cli.Exceptions;

internal class MsiDatabaseOperationException : ApplicationException
{
    public MsiDatabaseOperationException(string operation, uint result) 
        : base($"{operation} failed with result {result}: {new Win32Exception((int)result).Message}")
    {
    }
}
