/*
 * Stores a named style string under a plain string key; it does not derive from QCDbItem, and
 * ToString returns just the ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QCDatabase.Entities
{
    public class PrintStyle
    {
        public PrintStyle()
        { }
        
        [Key, Column(Order = 1)]
        public string PrintStyleID { get; set; }
        public string StyleString { get; set; }

        public override string ToString()
        {
            return PrintStyleID;
        }
    }
}
