// The SQL Server stand-in: a SQLite command that runs `EXEC [Schema].[Procedure] args` as that procedure's body
// from Procedures.sql, with the arguments bound as parameters. Any other statement runs on SQLite as it is.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class StandInCommand : SqliteCommand
    {
        private static readonly Regex Exec = new Regex(@"^\s*EXEC(?:UTE)?\s+\[?(\w+)\]?\s*\.\s*\[?(\w+)\]?(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Create = new Regex(@"CREATE\s+PROCEDURE\s+(\w+\.\w+)\s*((?:@\w+\s*,?\s*)*)AS\s(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Lazy<Dictionary<string, Procedure>> Procedures = new Lazy<Dictionary<string, Procedure>>(LoadProcedures);

        public override SqliteDataReader ExecuteReader(CommandBehavior behavior)
        {
            var exec = Exec.Match(CommandText);
            if (exec.Success)
            {
                var name = exec.Groups[1].Value + "." + exec.Groups[2].Value;
                if (!Procedures.Value.TryGetValue(name, out var procedure))
                {
                    throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
                }
                var values = procedure.Bind(ParseArguments(exec.Groups[3].Value));
                CommandText = procedure.Body;
                Parameters.Clear();
                for (var i = 0; i < values.Length; i++)
                {
                    Parameters.AddWithValue(procedure.Parameters[i], values[i] ?? DBNull.Value);
                }
            }
            return base.ExecuteReader(behavior);
        }

        private static Dictionary<string, Procedure> LoadProcedures()
        {
            var procedures = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);
            var text = StandInConnection.ReadResource("Procedures.sql");
            foreach (var chunk in Regex.Split(text, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                var match = Create.Match(chunk);
                if (match.Success)
                {
                    var parameters = Regex.Matches(match.Groups[2].Value, @"@\w+").Select(m => m.Value).ToArray();
                    procedures.Add(match.Groups[1].Value, new Procedure(parameters, match.Groups[3].Value));
                }
            }
            return procedures;
        }

        // Arguments as (name or null, value): 'text' and N'text', null, numbers, True/False; -- comments and a final ; ignored.
        private static List<KeyValuePair<string, object>> ParseArguments(string text)
        {
            var arguments = new List<KeyValuePair<string, object>>();
            var i = SkipBlank(text, 0);
            while (i < text.Length && text[i] != ';')
            {
                string name = null;
                if (text[i] == '@')
                {
                    var start = i++;
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
                    {
                        i++;
                    }
                    name = text.Substring(start, i - start);
                    i = SkipBlank(text, i);
                    if (i >= text.Length || text[i] != '=')
                    {
                        throw new InvalidOperationException("Incorrect syntax near '" + name + "'.");
                    }
                    i = SkipBlank(text, i + 1);
                }
                arguments.Add(new KeyValuePair<string, object>(name, ReadValue(text, ref i)));
                i = SkipBlank(text, i);
                if (i < text.Length && text[i] == ',')
                {
                    i = SkipBlank(text, i + 1);
                }
                else if (i < text.Length && text[i] != ';')
                {
                    throw new InvalidOperationException("Incorrect syntax near '" + text.Substring(i) + "'.");
                }
            }
            if (i < text.Length && SkipBlank(text, i + 1) < text.Length)
            {
                throw new InvalidOperationException("Only one statement is run after EXEC.");
            }
            return arguments;
        }

        private static object ReadValue(string text, ref int i)
        {
            if (i + 1 < text.Length && (text[i] == 'N' || text[i] == 'n') && text[i + 1] == '\'')
            {
                i++;
            }
            if (i < text.Length && text[i] == '\'')
            {
                var value = new System.Text.StringBuilder();
                for (i++; i < text.Length; i++)
                {
                    if (text[i] == '\'')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '\'')
                        {
                            i++;
                        }
                        else
                        {
                            i++;
                            return value.ToString();
                        }
                    }
                    value.Append(text[i]);
                }
                throw new InvalidOperationException("Unclosed quotation mark after the character string '" + value + "'.");
            }
            var token = Regex.Match(text.Substring(i), @"^[^\s,;]*").Value;
            i += token.Length;
            if (token.Equals("null", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            if (token.Equals("True", StringComparison.OrdinalIgnoreCase) || token.Equals("False", StringComparison.OrdinalIgnoreCase))
            {
                return token.Equals("True", StringComparison.OrdinalIgnoreCase) ? 1L : 0L;
            }
            if (long.TryParse(token, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var whole))
            {
                return whole;
            }
            if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                return number;
            }
            throw new InvalidOperationException("Incorrect syntax near '" + token + "'.");
        }

        private static int SkipBlank(string text, int i)
        {
            while (i < text.Length)
            {
                if (char.IsWhiteSpace(text[i]))
                {
                    i++;
                }
                else if (string.CompareOrdinal(text, i, "--", 0, 2) == 0)
                {
                    var end = text.IndexOf('\n', i);
                    i = end < 0 ? text.Length : end + 1;
                }
                else
                {
                    break;
                }
            }
            return i;
        }

        private sealed class Procedure
        {
            public Procedure(string[] parameters, string body)
            {
                Parameters = parameters;
                Body = body;
            }

            public string[] Parameters { get; }

            public string Body { get; }

            // The values in the order of the parameters; an unknown parameter or a missing one throws.
            public object[] Bind(List<KeyValuePair<string, object>> arguments)
            {
                var values = new object[Parameters.Length];
                var given = new bool[Parameters.Length];
                var position = 0;
                foreach (var argument in arguments)
                {
                    var index = argument.Key == null ? position++ : Array.FindIndex(Parameters, p => p.Equals(argument.Key, StringComparison.OrdinalIgnoreCase));
                    if (index < 0 || index >= Parameters.Length)
                    {
                        throw new InvalidOperationException("Procedure has no parameter " + (argument.Key ?? "at position " + position) + ".");
                    }
                    values[index] = argument.Value;
                    given[index] = true;
                }
                var missing = Array.FindIndex(given, g => !g);
                if (missing >= 0)
                {
                    throw new InvalidOperationException("Procedure expects parameter '" + Parameters[missing] + "', which was not supplied.");
                }
                return values;
            }
        }
    }
}
