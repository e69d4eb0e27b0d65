/*
 * Base for per-category node states that gives each one an address, an id and an undefined flag,
 * and a ToString listing every public bool property found by reflection.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Solrovia.Core.Contracts.Status
{
    public abstract class NodeStateBase
    {
        public abstract NodeCategory Category { get; }

        public string Address { get; set; }

        public long Id { get; set; }

        [DefaultValue(false)]
        public bool IsUndefined { get; set; }

        public override string ToString()
        {
            var s = new StringBuilder();

            s.Append("(");
            s.Append(Category);
            s.Append(",");
            s.Append(Id);
            s.Append(") = { ");

            // Includes IsUndefined and any bool properties of the subclass, in an order
            // GetProperties does not guarantee. Id 7 with no other bools gives (C,7) = {
            // IsUndefined=False } with a trailing space, where C is the Category text.
            var properties = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.PropertyType == typeof (bool));

            s.Append(string.Join(", ", properties.Select(p => p.Name + "=" + p.GetValue(this, null))));

            s.Append(" } ");

            return s.ToString();
        }
    }
}
