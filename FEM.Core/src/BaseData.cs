/*
 * Abstract base for data objects carrying a settable name, with an abstract CopyData that each
 * subclass implements.
 */
namespace FEM.Core
{
    public abstract class BaseData
    {
        protected string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                }
            }
        }
        public BaseData() { }

        public override string ToString()
        {
            string name = string.Empty;

            // A null, empty or whitespace-only name falls back to object.ToString, which gives the
            // full type name.
            if (!string.IsNullOrWhiteSpace(this.Name))
            {
                name = this.Name;
            }
            else
            {
                name = base.ToString();
            }

            return name;
        }
        public abstract BaseData CopyData();
    }

}
