// Stand-in for System.AddIn.Pipeline (absent from Mono): segment attributes, ContractBase,
// ContractHandle and the list adapters the pipeline adapters call.
using System.AddIn.Contract;
using System.Collections;
using System.Collections.Generic;

namespace System.AddIn.Pipeline
{
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class AddInContractAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class AddInBaseAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddInAdapterAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class HostAdapterAttribute : Attribute { }

    /// <summary>A name/value pair an add-in hands to the host through its token.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = true)]
    public sealed class QualificationDataAttribute : Attribute
    {
        public QualificationDataAttribute(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    /// <summary>Base class of the view-to-contract adapters.</summary>
    public abstract class ContractBase : MarshalByRefObject, IContract
    {
    }

    /// <summary>Holds a contract for as long as the adapter that took it lives.</summary>
    public class ContractHandle
    {
        public ContractHandle(IContract contract)
        {
            // Takes no lifetime token, unlike System.AddIn's ContractHandle, which acquires one
            // here and revokes it when it is disposed.
            if (contract == null) throw new ArgumentNullException("contract");
            Contract = contract;
        }

        public IContract Contract { get; private set; }
    }

    /// <summary>Live list adapters between views and list contracts, converting items as they pass.</summary>
    public static class CollectionAdapters
    {
        public static IList<TView> ToIList<TContract, TView>(IListContract<TContract> collection,
            Converter<TContract, TView> contractViewAdapter, Converter<TView, TContract> viewContractAdapter)
        {
            return collection == null ? null : new ContractList<TContract, TView>(collection, contractViewAdapter, viewContractAdapter);
        }

        public static IListContract<TContract> ToIListContract<TView, TContract>(IList<TView> collection,
            Converter<TView, TContract> viewContractAdapter, Converter<TContract, TView> contractViewAdapter)
        {
            return collection == null ? null : new ListContract<TView, TContract>(collection, viewContractAdapter, contractViewAdapter);
        }

        private class ListContract<TView, TContract> : ContractBase, IListContract<TContract>
        {
            private readonly IList<TView> _list;
            private readonly Converter<TView, TContract> _toContract;
            private readonly Converter<TContract, TView> _toView;

            public ListContract(IList<TView> list, Converter<TView, TContract> toContract, Converter<TContract, TView> toView)
            {
                _list = list;
                _toContract = toContract;
                _toView = toView;
            }

            public int GetCount() { return _list.Count; }
            public TContract GetItem(int index) { return _toContract(_list[index]); }
            public void SetItem(int index, TContract value) { _list[index] = _toView(value); }
            public void Add(TContract item) { _list.Add(_toView(item)); }
            public void Insert(int index, TContract item) { _list.Insert(index, _toView(item)); }
            public void RemoveAt(int index) { _list.RemoveAt(index); }
            public void Clear() { _list.Clear(); }
            public int IndexOf(TContract item) { return _list.IndexOf(_toView(item)); }
            public bool GetIsReadOnly() { return _list.IsReadOnly; }
            internal IList<TView> Source { get { return _list; } }
        }

        private class ContractList<TContract, TView> : IList<TView>
        {
            private readonly IListContract<TContract> _contract;
            private readonly Converter<TContract, TView> _toView;
            private readonly Converter<TView, TContract> _toContract;
            private readonly ContractHandle _handle;

            public ContractList(IListContract<TContract> contract, Converter<TContract, TView> toView, Converter<TView, TContract> toContract)
            {
                _contract = contract;
                _toView = toView;
                _toContract = toContract;
                _handle = new ContractHandle(contract);
            }

            public TView this[int index]
            {
                get { return _toView(_contract.GetItem(index)); }
                set { _contract.SetItem(index, _toContract(value)); }
            }

            public int Count { get { return _contract.GetCount(); } }
            public bool IsReadOnly { get { return _contract.GetIsReadOnly(); } }
            public void Add(TView item) { _contract.Add(_toContract(item)); }
            public void Insert(int index, TView item) { _contract.Insert(index, _toContract(item)); }
            public void RemoveAt(int index) { _contract.RemoveAt(index); }
            public void Clear() { _contract.Clear(); }
            public int IndexOf(TView item) { return _contract.IndexOf(_toContract(item)); }
            public bool Contains(TView item) { return IndexOf(item) >= 0; }

            public bool Remove(TView item)
            {
                int index = IndexOf(item);
                if (index < 0) return false;
                RemoveAt(index);
                return true;
            }

            public void CopyTo(TView[] array, int arrayIndex)
            {
                for (int i = 0; i < Count; i++) array[arrayIndex + i] = this[i];
            }

            public IEnumerator<TView> GetEnumerator()
            {
                for (int i = 0; i < Count; i++) yield return this[i];
            }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }
    }
}
