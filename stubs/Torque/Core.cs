// Stand-in for the GarageGames.Torque engine (not available): the object database, objects and
// components, written from the game's callers. A name that nothing registered is found as a blank
// placeholder that compares equal to null.
using System;
using System.Collections.Generic;
using System.Linq;
using GarageGames.Torque.Sim;
using GarageGames.Torque.T2D;

namespace GarageGames.Torque.Core
{
    public class TorqueObject
    {
        private string _name = "";
        private bool _markForDelete;
        internal bool IsPlaceholder;
        internal string Scene;

        public string Name
        {
            get { return _name; }
            set { string old = _name; _name = value ?? ""; TorqueObjectDatabase.Instance.Rename(this, old); }
        }

        public bool IsRegistered { get; internal set; }

        public bool MarkForDelete
        {
            get { return _markForDelete; }
            set { _markForDelete = value; if (value) TorqueObjectDatabase.Instance.PendingDelete.Add(this); }
        }

        /// <summary>A copy of the object with a new component of each type; the copy is unnamed and not registered.</summary>
        public virtual TorqueObject Clone()
        {
            TorqueObject copy = (TorqueObject)MemberwiseClone();
            copy._name = "";
            copy._markForDelete = false;
            copy.IsPlaceholder = false;
            copy.IsRegistered = false;
            copy.Scene = null;
            CopyParts(copy);
            return copy;
        }

        internal virtual void CopyParts(TorqueObject copy) { }

        internal virtual void OnDeleted() { }

        // A placeholder stands for a scene object that no scene holds here, so it is null to the game.
        private static bool IsNull(TorqueObject o) { return ReferenceEquals(o, null) || o.IsPlaceholder; }

        public static bool operator ==(TorqueObject a, TorqueObject b)
        {
            if (ReferenceEquals(a, b)) return true;
            return IsNull(a) && IsNull(b) && (ReferenceEquals(a, null) || ReferenceEquals(b, null));
        }

        public static bool operator !=(TorqueObject a, TorqueObject b) { return !(a == b); }

        public override bool Equals(object obj) { return ReferenceEquals(this, obj); }

        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class TorqueComponent
    {
        public TorqueObject Owner { get; internal set; }

        public virtual void CopyTo(TorqueComponent obj) { }

        protected virtual bool _OnRegister(TorqueObject owner) { return true; }

        protected virtual void _OnUnregister() { }

        protected virtual void _RegisterInterfaces(TorqueObject owner) { }

        internal void Register()
        {
            _RegisterInterfaces(Owner);
            _OnRegister(Owner);
        }

        internal void Unregister() { _OnUnregister(); }
    }

    public class TorqueComponentContainer
    {
        private readonly TorqueObject _owner;
        internal readonly List<TorqueComponent> Items = new List<TorqueComponent>();

        internal TorqueComponentContainer(TorqueObject owner) { _owner = owner; }

        /// <summary>The attached T, or a new one attached now (and registered when the owner is).</summary>
        public T FindComponent<T>() where T : TorqueComponent, new()
        {
            T found = Items.OfType<T>().FirstOrDefault();
            if (found != null)
                return found;
            found = new T();
            Add(found);
            if (_owner.IsRegistered)
                found.Register();
            return found;
        }

        internal void Add(TorqueComponent component)
        {
            component.Owner = _owner;
            Items.Add(component);
        }
    }

    public class TorqueObjectDatabase
    {
        public static TorqueObjectDatabase Instance { get; } = new TorqueObjectDatabase();

        private readonly List<TorqueObject> _objects = new List<TorqueObject>();
        private readonly Dictionary<string, List<TorqueObject>> _names = new Dictionary<string, List<TorqueObject>>();
        private readonly Dictionary<string, List<TorqueObject>> _placeholders = new Dictionary<string, List<TorqueObject>>();
        internal readonly List<TorqueObject> PendingDelete = new List<TorqueObject>();
        internal readonly List<string> Scenes = new List<string>();

        /// <summary>The registered object of that name that is a T, else a blank placeholder of that name.</summary>
        public T FindObject<T>(string name) where T : TorqueObject
        {
            List<TorqueObject> list;
            if (_names.TryGetValue(name, out list))
                foreach (TorqueObject o in list)
                    if (o is T)
                        return (T)o;
            // A name that nothing registered gets a placeholder here, made once per name and kept
            // in its own index so that later calls return the same object, where Torque X's
            // FindObject gives null.
            if (!_placeholders.TryGetValue(name, out list))
                _placeholders[name] = list = new List<TorqueObject>();
            foreach (TorqueObject o in list)
                if (o is T)
                    return (T)o;
            // One placeholder serves every scene-object type asked for under its name.
            Type type = typeof(T).IsAssignableFrom(typeof(T2DParticleEffect)) ? typeof(T2DParticleEffect) : typeof(T);
            TorqueObject placeholder = (TorqueObject)Activator.CreateInstance(type);
            placeholder.IsPlaceholder = true;
            placeholder.Name = name;
            placeholder.IsRegistered = true;
            placeholder.Scene = Scenes.LastOrDefault();
            list.Add(placeholder);
            return (T)placeholder;
        }

        public TorqueObject FindObject(string name) { return FindObject<TorqueObject>(name); }

        public IEnumerable<T> FindObjects<T>() { return _objects.OfType<T>().ToList(); }

        public bool Register(TorqueObject obj)
        {
            if (obj.IsRegistered)
                return false;
            _objects.Add(obj);
            AddName(obj);
            obj.IsRegistered = true;
            obj.Scene = Scenes.LastOrDefault();
            T2DSceneObject sceneObject = obj as T2DSceneObject;
            if (sceneObject != null)
                foreach (TorqueComponent component in sceneObject.Components.Items.ToList())
                    component.Register();
            return true;
        }

        internal void Rename(TorqueObject obj, string oldName)
        {
            if (!obj.IsRegistered)
                return;
            Dictionary<string, List<TorqueObject>> index = obj.IsPlaceholder ? _placeholders : _names;
            List<TorqueObject> list;
            if (index.TryGetValue(oldName, out list))
                list.Remove(obj);
            if (!index.TryGetValue(obj.Name, out list))
                index[obj.Name] = list = new List<TorqueObject>();
            list.Add(obj);
        }

        private void AddName(TorqueObject obj)
        {
            List<TorqueObject> list;
            if (!_names.TryGetValue(obj.Name, out list))
                _names[obj.Name] = list = new List<TorqueObject>();
            list.Add(obj);
        }

        internal IEnumerable<TorqueObject> Live()
        {
            return _objects.Concat(_placeholders.Values.SelectMany(l => l)).ToList();
        }

        internal void Delete(TorqueObject obj)
        {
            if (!obj.IsRegistered)
                return;
            _objects.Remove(obj);
            List<TorqueObject> list;
            if ((obj.IsPlaceholder ? _placeholders : _names).TryGetValue(obj.Name, out list))
                list.Remove(obj);
            obj.IsRegistered = false;
            ProcessList.Instance.RemoveObject(obj);
            obj.OnDeleted();
        }

        internal void DeleteMarked()
        {
            List<TorqueObject> marked = PendingDelete.ToList();
            PendingDelete.Clear();
            foreach (TorqueObject obj in marked)
                Delete(obj);
        }

        internal void Unload(string scene)
        {
            foreach (TorqueObject obj in Live().Where(o => o.Scene == scene))
                Delete(obj);
            Scenes.Remove(scene);
        }

        internal void Clear()
        {
            foreach (TorqueObject obj in Live())
                Delete(obj);
            PendingDelete.Clear();
            Scenes.Clear();
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class TorqueXmlSchemaTypeAttribute : Attribute
    {
        public TorqueXmlSchemaTypeAttribute() { }

        public TorqueXmlSchemaTypeAttribute(TorqueSchemaDataType type) { }
    }

    public enum TorqueSchemaDataType
    {
        Integer
    }
}

namespace GarageGames.Torque.Core.Xml { internal class Namespace { } }
