/*
 * Lets an object update itself from a class-type item; the in modifier makes it contravariant in
 * T.
 */
namespace FenvaRex.Domain.Models.Interfaces.Features
{
    
    public interface IUpdateable<in T> where T : class
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Update(T itemToUpdate);
    }

}
