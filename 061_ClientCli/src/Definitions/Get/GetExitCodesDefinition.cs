/*
 * Produces the -exitcodes table by reflecting over the ExitCodes type. A header and a
 * 100-character dash rule are written first. After that comes one row for each public field that
 * carries an ExitCodeDescriptionAttribute, giving its numeric value, its field name and the
 * attribute's DefaultCommandDescription. Validation always passes.
 */
using System;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Client.Cli.Attributes;
using Client.Cli.Enums;
using Client.Cli.Factory;
using Client.Cli.Services;

namespace Client.Cli.Definitions.Get
{
    public class GetExitCodesDefinition : RequestDefinition
    {
        public GetExitCodesDefinition(IDtoRequestFactory requestFactory, ISourceDefinitionService sourceDefinitionService)
            : base(requestFactory, sourceDefinitionService)
        {
            ProcessingOrder = 1;
            Target = UsageTarget.Help;
            Category = Category.Get;
        }

        [CliOption("-ec",
                   "-exitcodes",
                   "Displays a list of all known exit codes",
                   @"
Displays a list of exit codes which indicate the success or error state of the operation being executed

Wcmd.exe -machine=demo-machine:8081 -exitcodes

To test for the exit code you can use

echo %errorlevel%

on the command line

To use this in a batch statement you can use

IF %ERRORLEVEL% EQU 0 GOTO NextLabel")]
        public string GetExitCodes { get; set; }

        public override async Task<string> ExecuteAsync()
        {
            var helpString = new StringBuilder();
            // The StringBuilder is filled inside the awaited task and read only after the await,
            // so the rows are complete before ToString is called.
            await Task.Run(() =>
                           {
                               helpString.AppendLine($"{"Exit Codes",-5} | {"Name",-40} | {"Description",-45}");
                               helpString.AppendLine(new string('-', 100));

                               // GetFields returns public fields, and any field without the
                               // description attribute is dropped by the null check below.
                               var exitCodes = typeof(ExitCodes).GetFields();
                               foreach (var exitCode in exitCodes)
                               {
                                   var attribute = exitCode.GetCustomAttribute<ExitCodeDescriptionAttribute>();
                                   if (attribute != null)
                                   {
                                       // GetValue(null) reads the field as a static member and the
                                       // value is cast to int. The number is left-aligned in 9
                                       // characters, the name in 40 and the description in 45, so
                                       // a code of 3 prints as "3" followed by eight spaces.
                                       helpString.AppendLine(
                                           $"{(int)exitCode.GetValue(null),-9} | {exitCode.Name,-40} | {attribute.DefaultCommandDescription,-45}");
                                   }
                               }

                               Logger.Debug($"Executing: {GetType()}");
                               return;
                           });

            return helpString.ToString();
        }

        public override void ValidateContent()
        {
            AllCriteriaSatisfied = true;
        }
    }
}
