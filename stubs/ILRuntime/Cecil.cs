// Stand-in for the ILRuntime script runtime (ILRuntime.Mono.Cecil): only the symbol reader providers
// a host passes to AppDomain.LoadAssembly. The assembly is loaded by the CLR here, so a provider only
// says that the symbol stream given with it is to be loaded with the assembly.
namespace ILRuntime.Mono.Cecil.Cil
{
    public interface ISymbolReaderProvider
    {
    }
}

namespace ILRuntime.Mono.Cecil.Pdb
{
    using ILRuntime.Mono.Cecil.Cil;

    /// <summary>Symbols in a PDB file.</summary>
    public class PdbReaderProvider : ISymbolReaderProvider
    {
    }
}
