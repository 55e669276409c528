// Plain stand-in for the IrisSkin skin library (Sunisoft.IrisSkin.SkinEngine), which can't be had
// here. It keeps the members the client sets and draws no skin: the forms keep their own look.
using System.ComponentModel;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public SkinEngine()
        {
        }

        public SkinEngine(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Path of the .ssk skin file to use.
        /// </summary>
        public string SkinFile { get; set; }

        /// <summary>
        /// Controls whose Tag equals this value are left unskinned.
        /// </summary>
        public object DisableTag { get; set; }
    }
}
