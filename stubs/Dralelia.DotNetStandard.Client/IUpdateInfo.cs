// Stand-in for the streaming client library Dralelia.DotNetStandard.Client (not served by any registry).
using System;

namespace Dralelia.DotNetStandard.Client
{
    /// <summary>One update of one item; field positions start at 1.</summary>
    public interface IUpdateInfo
    {
        int ItemPos { get; }
        string ItemName { get; }
        int NumFields { get; }
        bool Snapshot { get; }
        bool IsSnapshot() => Snapshot;
        bool IsValueChanged(int fieldPos);
        bool IsValueChanged(string fieldName);
        string GetNewValue(int fieldPos);
        string GetNewValue(string fieldName);
        string GetOldValue(int fieldPos);
        string GetOldValue(string fieldName);
    }

    /// <summary>An update read from the wire, with the item's previous values.</summary>
    internal class UpdateInfo : IUpdateInfo
    {
        private readonly string[] _fields;
        private readonly string[] _newValues;
        private readonly string[] _oldValues;

        public UpdateInfo(int itemPos, string itemName, bool snapshot, string[] fields, string[] newValues, string[] oldValues)
        {
            ItemPos = itemPos;
            ItemName = itemName;
            Snapshot = snapshot;
            _fields = fields;
            _newValues = newValues;
            _oldValues = oldValues;
        }

        public int ItemPos { get; }
        public string ItemName { get; }
        public int NumFields => _fields.Length;
        public bool Snapshot { get; }
        public bool IsValueChanged(int fieldPos) => GetOldValue(fieldPos) != GetNewValue(fieldPos);
        public bool IsValueChanged(string fieldName) => IsValueChanged(Position(fieldName));
        public string GetNewValue(int fieldPos) => _newValues[fieldPos - 1];
        public string GetNewValue(string fieldName) => GetNewValue(Position(fieldName));
        public string GetOldValue(int fieldPos) => _oldValues?[fieldPos - 1];
        public string GetOldValue(string fieldName) => GetOldValue(Position(fieldName));

        private int Position(string fieldName) => Array.IndexOf(_fields, fieldName) + 1;
    }
}
