/*
 * Supplies a random marker string, created once per process, that option values are compared
 * against.
 */
using System;

namespace Client.Cli.Definitions
{
    public static class FieldBlank
    {
        public static string GetKey { get; } = Guid.NewGuid().ToString();
    }
}
