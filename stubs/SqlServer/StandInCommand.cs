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
        /// <summary>
        /// Only two-part names match. SQL Server also runs a procedure named without its schema;
        /// such a call goes to SQLite unchanged here and fails there.
        /// </summary>
        private static readonly Regex Exec = new Regex(@"^\s*EXEC(?:UTE)?\s+\[?(\w+)\]?\s*\.\s*\[?(\w+)\]?(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Create = new Regex(@"^CREATE\s+PROCEDURE\s+(\w+\.\w+)\s*((?:@\w+\s*,?\s*)*)AS\s(.*)", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Multiline);
        private static readonly Regex Comment = new Regex(@"('(?:[^']|'')*')|--[^\n]*");
        // One argument: [@name =] 'text' | N'text' | a bare word (null, a number, True/False); then a comma, or the end with an optional ;.
        private static readonly Regex Argument = new Regex(@"\G\s*(?:(@\w+)\s*=\s*)?(?:N?'((?:[^']|'')*)'|([^\s,;']+))\s*(?:,|;?\s*$)", RegexOptions.IgnoreCase);
        private static readonly Lazy<Dictionary<string, (string[] Parameters, string Body)>> Procedures = new Lazy<Dictionary<string, (string[] Parameters, string Body)>>(LoadProcedures);

        public override SqliteDataReader ExecuteReader(CommandBehavior behavior)
        {
            var exec = Exec.Match(CommandText);
            if (exec.Success)
            {
                var name = exec.Groups[1].Value + "." + exec.Groups[2].Value;
                if (!Procedures.Value.TryGetValue(name, out var procedure))
                {
                    // An unknown procedure throws InvalidOperationException here, where SQL
                    // Server's client raises a SqlException with this message.
                    throw new InvalidOperationException("Could not find stored procedure '" + name + "'.");
                }
                var values = Bind(procedure.Parameters, exec.Groups[3].Value);
                CommandText = procedure.Body;
                Parameters.Clear();
                for (var i = 0; i < values.Length; i++)
                {
                    Parameters.AddWithValue(procedure.Parameters[i], values[i] ?? DBNull.Value);
                }
            }
            return base.ExecuteReader(behavior);
        }

        private static Dictionary<string, (string[] Parameters, string Body)> LoadProcedures()
        {
            var procedures = new Dictionary<string, (string[] Parameters, string Body)>(StringComparer.OrdinalIgnoreCase);
            var text = StandInConnection.ReadResource("Procedures.sql");
            foreach (var chunk in Regex.Split(text, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                var match = Create.Match(chunk);
                if (match.Success)
                {
                    var parameters = Regex.Matches(match.Groups[2].Value, @"@\w+").Select(m => m.Value).ToArray();
                    procedures.Add(match.Groups[1].Value, (parameters, match.Groups[3].Value));
                }
            }
            return procedures;
        }

        // The values in the order of the parameters, given by name (without regard to case) or by position;
        // an unknown parameter or a missing one throws.
        private static object[] Bind(string[] parameters, string arguments)
        {
            arguments = Comment.Replace(arguments, m => m.Groups[1].Value);
            var values = new object[parameters.Length];
            var given = new bool[parameters.Length];
            var position = 0;
            var end = 0;
            for (var match = Argument.Match(arguments); match.Success; match = match.NextMatch())
            {
                var name = match.Groups[1].Value;
                var index = name.Length == 0 ? position++ : Array.FindIndex(parameters, p => p.Equals(name, StringComparison.OrdinalIgnoreCase));
                if (index < 0 || index >= parameters.Length)
                {
                    throw new InvalidOperationException("Procedure has no parameter " + (name.Length == 0 ? "at position " + position : name) + ".");
                }
                values[index] = Value(match);
                given[index] = true;
                end = match.Index + match.Length;
            }
            if (arguments.Substring(end).Trim().TrimEnd(';').Trim().Length > 0)
            {
                throw new InvalidOperationException("Incorrect syntax near '" + arguments.Substring(end).Trim() + "'.");
            }
            var missing = Array.IndexOf(given, false);
            if (missing >= 0)
            {
                throw new InvalidOperationException("Procedure expects parameter '" + parameters[missing] + "', which was not supplied.");
            }
            return values;
        }

        private static object Value(Match argument)
        {
            var word = argument.Groups[3].Value;
            if (argument.Groups[2].Success)
            {
                return argument.Groups[2].Value.Replace("''", "'");
            }
            if (word.Equals("null", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            if (bool.TryParse(word, out var flag))
            {
                return flag ? 1L : 0L;
            }
            if (long.TryParse(word, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var whole))
            {
                return whole;
            }
            // A literal with a fraction becomes a double here, whereas SQL Server reads 2500.75 as
            // an exact decimal and only E notation as float.
            if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                return number;
            }
            throw new InvalidOperationException("Incorrect syntax near '" + word + "'.");
        }
    }
}
