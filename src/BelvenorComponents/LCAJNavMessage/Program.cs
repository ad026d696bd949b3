using System;
using com.quavanex.lcajnavmessage.utils;
using com.quavanex.lcajnavmessage.xml;

namespace com.quavanex.lcajnavmessage
{
    /** The start: runs the main of the class named by the first argument, with the remaining arguments. */
    public static class Program
    {
        public static int Main(string[] args)
        {
            string[] rest = args.Length > 1 ? args[1..] : new string[0];
            switch (args.Length > 0 ? args[0] : null)
            {
                case "XSLTransformUtils": XSLTransformUtils.main(rest); return 0;
                case "BaseXmlRequest": BaseXmlRequest.main(rest); return 0;
                case "BaseXmlResponse": BaseXmlResponse.main(rest); return 0;
            }
            Console.Error.WriteLine("usage: LCAJNavMessage XSLTransformUtils|BaseXmlRequest|BaseXmlResponse [args...]");
            return 1;
        }
    }
}
