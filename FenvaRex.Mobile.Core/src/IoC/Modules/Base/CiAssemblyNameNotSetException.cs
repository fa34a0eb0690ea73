/*
 * Exception whose fixed message names the attribute and module types through their full type
 * names.
 */
using SOLRIRO.FenvaRex.Common.Exceptions;

namespace FenvaRex.Mobile.Core.IoC.Modules.Base;

public class CiAssemblyNameNotSetException
    : CiException
{
    public CiAssemblyNameNotSetException()
        : base($"You must set {typeof(AssemblyNameAttribute)} for every {typeof(AssemblyModule)}")
    {
    }
}
