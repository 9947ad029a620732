// Stand-in for System.AddIn.Contract (absent from Mono): the contract base interfaces the
// pipeline's contracts derive from.
using System.Collections.Generic;

namespace System.AddIn.Contract
{
    /// <summary>Base of every pipeline contract.</summary>
    public interface IContract
    {
    }

    /// <summary>A list that crosses the pipeline as a contract.</summary>
    public interface IListContract<T> : IContract
    {
        int GetCount();
        T GetItem(int index);
        void SetItem(int index, T value);
        void Add(T item);
        void Insert(int index, T item);
        void RemoveAt(int index);
        void Clear();
        int IndexOf(T item);
        bool GetIsReadOnly();
    }
}
