/*
 * Holds the raw build arguments and declared arguments before the full project loads. Assigning
 * BuildArguments parses each "key=value" string into BuildArgumentsParsed right away, so the
 * dictionary always matches the last array assigned.
 */
using System;
using System.Collections.Generic;

namespace PelbeTor.Cli.Model
{
    public class InstallerProjectPreLoad
    {
        public string[] BuildArguments
        {
            get => _buildArguments;
            set
            {
                _buildArguments = value;
                // Cleared on every assignment, so keys from an earlier array never survive, and a
                // null array leaves the dictionary empty.
                _buildArgumentsParsed = [];
                foreach (var argument in _buildArguments ?? [])
                {
                    try
                    {
                        var splitArgument = argument.Split('=');
                        if (splitArgument.Length >= 2)
                        {
                            // Only the first '=' splits key from value: "path=a=b" gives key
                            // "path" and value "a=b". A repeated key makes Add throw, and the
                            // catch below wraps that with the argument text.
                            _buildArgumentsParsed.Add(splitArgument[0], argument[(splitArgument[0].Length + 1)..]);
                        }
                        else
                        {
                            throw new ApplicationException("Invlid build argument format: " + argument);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException($"There was an error parsing the build argument: '{argument}'. A key and value format like 'key=value' is expected.", ex);
                    }
                }
            }
        }

        public Dictionary<string, string> BuildArgumentsParsed => _buildArgumentsParsed;

        public List<InstallerArgument> Arguments { get; set; } = [];

        private string[] _buildArguments { get; set; } = [];
        private Dictionary<string, string> _buildArgumentsParsed = [];
    }
}
