using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Client.Common.Model
{
    /// <summary>
    /// A view model that checks its properties against their data annotations when Validate is
    /// called, and reports the failures per property to bound views.
    /// </summary>
    public abstract class ValidatingViewModelBase : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        private Dictionary<string, List<string>> errors = new Dictionary<string, List<string>>();

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors => errors.Count > 0;

        public IEnumerable GetErrors(string propertyName)
        {
            return propertyName != null && errors.TryGetValue(propertyName, out var propertyErrors)
                ? propertyErrors
                : Enumerable.Empty<string>();
        }

        protected void Validate()
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(this, new ValidationContext(this), results, true);

            var oldErrors = errors;
            errors = results
                .SelectMany(r => r.MemberNames.Select(m => new { Member = m, r.ErrorMessage }))
                .GroupBy(e => e.Member)
                .ToDictionary(g => g.Key, g => g.Select(e => e.ErrorMessage).ToList());

            foreach (var propertyName in oldErrors.Keys.Union(errors.Keys))
            {
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            }

            OnPropertyChanged(nameof(HasErrors));
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
