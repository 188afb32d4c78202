/*
 * Builds source schedules. Every Create path starts in CreateBase, which picks the schedule type
 * from the definition's type. The definition-only path fills in the default carousel buffer and
 * duration. For file-backed Acc or Sqx sources it then replaces the duration with the media length
 * from the Windows shell property system. The instance path reuses the definition path and then
 * attaches the instance. The explicit path takes the caller's buffer, duration and id instead.
 */
namespace Server.Domain.Factories
{
    using System;

    using Core.Utility;

    using Microsoft.WindowsAPICodePack.Shell;
    using Microsoft.WindowsAPICodePack.Shell.PropertySystem;

    using Server.Domain.Models.Sources;
    using Server.Domain.Models.Sources.Definitions;

    public class SourceScheduleFactory : ISourceScheduleFactory
    {
        public ISourceSchedule Create(ISourceDefinition definition)
        {
            ValueGuard.ThrowIfNull(definition, nameof(definition));

            ISourceSchedule schedule = this.CreateBase(definition);
            schedule.Buffer = definition.GetDefaultCarouselBuffer();
            schedule.Duration = definition.GetDefaultCarouselDuration();

            switch (definition)
            {
                case AccSourceDefinition acc:
                    return this.UpdateDurationForFile(schedule, acc.Filepath);
                case SqxSourceDefinition sqx:
                    // Only a file Uri has a file to measure, so a stream or other Uri keeps the
                    // default carousel duration.
                    if (!sqx.Uri.IsFile)
                    {
                        return schedule;
                    }

                    return this.UpdateDurationForFile(schedule, sqx.Filepath);
            }

            return schedule;
        }

        public ISourceSchedule Create(ISourceDefinition definition, TimeSpan buffer, TimeSpan duration, Guid id)
        {
            ValueGuard.ThrowIfNull(definition, nameof(definition));

            ISourceSchedule schedule = this.CreateBase(definition);
            schedule.Buffer = buffer;
            // A zero duration counts as none given, so the definition's default carousel duration
            // is used; any nonzero value, negative included, is kept as passed.
            schedule.Duration = duration == TimeSpan.Zero ? definition.GetDefaultCarouselDuration() : duration;
            schedule.SourceScheduleId = id;
            return schedule;
        }

        public ISourceSchedule Create(ISourceInstance instance)
        {
            ValueGuard.ThrowIfNull(instance, nameof(instance));
            // Goes through the definition path, so the schedule gets the same type and timing as
            // one built from the definition alone, including a file's media length.
            ISourceSchedule schedule = this.Create(instance.SourceDefinition);
            schedule.Instance = instance;
            return schedule;
        }

        private ISourceSchedule CreateBase(ISourceDefinition definition)
        {
            // Rgb and Rgb child definitions get a DranorixSourceSchedule; every other definition
            // gets a plain SourceSchedule.
            if (definition is RgbSourceDefinition || definition is RgbChildSourceDefinition)
            {
                return new DranorixSourceSchedule { Definition = definition };
            }

            return new SourceSchedule { Definition = definition };
        }

        private ISourceSchedule UpdateDurationForFile(ISourceSchedule source, SystemInterface.IO.IFileInfo fileInfo)
        {
            // A .mov file keeps the default duration. The comparison ignores case, so .MOV matches
            // too.
            if (string.Equals(fileInfo.Extension, ".mov", StringComparison.InvariantCultureIgnoreCase))
            {
                return source;
            }

            // Any exception inside, such as a file the shell cannot open or a missing duration
            // value that fails the cast, leaves the duration already set on the schedule.
            try
            {
                using (var shellFile = ShellObject.FromParsingName(fileInfo.FullName))
                {
                    // The shell reports Media.Duration as an unsigned count of 100-nanosecond
                    // units. That is the same unit as TimeSpan ticks, so after the cast to long it
                    // is used directly.
                    var durTicks = (long)(ulong)((IShellProperty)shellFile.Properties.System.Media.Duration)
                        .ValueAsObject;
                    var dur = TimeSpan.FromTicks(durTicks);
                    // Caps the duration at 86399 seconds, one second under a day. A two-hour file
                    // stays at 7200 seconds; a 30-hour file becomes 23:59:59.
                    if (dur.TotalSeconds > 86399.0)
                    {
                        dur = TimeSpan.FromSeconds(86399.0);
                    }

                    source.Duration = dur;
                }
            }
            catch (Exception)
            {
            }

            return source;
        }
    }
}
