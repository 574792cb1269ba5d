/*
 * Concrete element assembly over BaseElements whose constructors pass straight through to
 * ElementAssembly, one forwarding two Vectors arguments unchanged.
 */
using Mathematics;

namespace FEM.Core
{
    public class BaseElementAssembly : ElementAssembly<BaseElements>
    {
        public BaseElementAssembly(): base() { }

        public BaseElementAssembly(Vectors ndata, Vectors nldata): base(ndata, nldata) { }
    }
}
