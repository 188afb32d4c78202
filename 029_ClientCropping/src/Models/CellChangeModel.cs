/*
 * A read-only pair of a changed string value and the cell number it applies to, both fixed when
 * the constructor runs.
 */
using Client.Cropping.ViewModels;
using Client.Domain.Annotations;
using Client.Domain.Models;
using System.Runtime.CompilerServices;

namespace Client.Cropping.Models
{
    public class CellChangeModel
    {
        public CellChangeModel(string changedValue, int cellNumber)
        {
            ChangedValue = changedValue;
            CellNumber = cellNumber;
        }

        public string ChangedValue { get; }
        public int CellNumber { get; }
    }
}
