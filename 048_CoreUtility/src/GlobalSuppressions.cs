using System.Diagnostics.CodeAnalysis;
[assembly: SuppressMessage("Maintainability", "CA1508:Avoid dead conditional code", Justification = "Type is annotated as nullable")]
[assembly: SuppressMessage("Critical Bug", "S2583:Conditionally executed code should be reachable", Justification = "existing code")]
[assembly: SuppressMessage("Usage", "CA1804:Remove unused local", Justification = "Existing code")]
[assembly: SuppressMessage("Design", "HAA0505:Display class allocation to interpolated string", Justification = "<Pending>")]
[assembly: SuppressMessage("Maintainability", "S3776:Refactor this method to reduce its Cognitive Complexity from 57 to the 15 allowed.", Justification = "<Pending>", Scope = "member", Target = "~M:Core.Utility.Comparers.MultipleKeyComparer`3.Compare(`0,`0)~System.Int32")]
[assembly: SuppressMessage("Maintainability", "S2589:Boolean expressions should not be gratuitous", Justification = "<Pending>", Scope = "member", Target = "~M:Core.Utility.Controls.ValueConverter`1.Convert(System.Object,System.Type,System.Object,System.Globalization.CultureInfo)~System.Object")]
[assembly: SuppressMessage("Maintainability", "S3776:Refactor this method to reduce its Cognitive Complexity from 18 to the 15 allowed.", Justification = "<Pending>", Scope = "member", Target = "~M:Core.Utility.ValueGuard.ThrowIfSubValueTypeNull``1(``0,System.Collections.Generic.IEnumerable{System.Reflection.PropertyInfo},System.String,System.String)")]

[assembly: SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Assignment is not correct but renaming will cause migration issues on existing serialisation")]

[assembly: SuppressMessage("Code Smell", "S4035:Classes implementing \"IEquatable<T>\" should be sealed", Justification = "<Pending>", Scope = "type", Target = "~T:Core.Utility.ApplicationScaleOptions")]
[assembly: SuppressMessage("Code Smell", "S4035:Classes implementing \"IEquatable<T>\" should be sealed", Justification = "<Pending>", Scope = "type", Target = "~T:Core.Utility.OpenSourceInformation")]

[assembly: SuppressMessage("Major Bug", "S2292:Trivial properties should be auto-implemented", Justification = "Pending - data contract data structure", Scope = "member", Target = "~P:Core.Utility.Models.Flickr.Namespaces.Photoset.Long")]
[assembly: SuppressMessage("Major Bug", "S2292:Trivial properties should be auto-implemented", Justification = "Pending - data contract data structure", Scope = "member", Target = "~P:Core.Utility.Models.Flickr.Namespaces.Photoset.Latitude")]
[assembly: SuppressMessage("Major Bug", "S2292:Trivial properties should be auto-implemented", Justification = "Pending - data contract data structure", Scope = "member", Target = "~P:Core.Utility.Models.Flickr.Namespaces.Photoset.Geodata")]
