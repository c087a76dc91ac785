// Stand-in for the Tekla Structures Open API: the connection to the open model, its info and the
// selector over its objects. The model is the stand-in's model file (see ModelFile.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Tekla.Structures.Model
{
    public class Model
    {
        private readonly ModelFile model = ModelFile.Open();

        public bool GetConnectionStatus()
        {
            return model != null;
        }

        public ModelInfo GetInfo()
        {
            return new ModelInfo
            {
                ModelName = Path.GetFileName(model.FilePath),
                ModelPath = Path.GetDirectoryName(model.FilePath)
            };
        }

        public ModelObjectSelector GetModelObjectSelector()
        {
            return new ModelObjectSelector(model);
        }

        public bool CommitChanges()
        {
            model.Save();
            return true;
        }
    }

    public class ModelInfo
    {
        /// <summary>
        /// The model file's name, ".db1" included.
        /// </summary>
        public string ModelName { get; internal set; }

        /// <summary>
        /// The model's folder.
        /// </summary>
        public string ModelPath { get; internal set; }
    }

    public class ModelObjectSelector
    {
        private readonly ModelFile model;

        internal ModelObjectSelector(ModelFile model)
        {
            this.model = model;
        }

        public ModelObjectEnumerator GetAllObjectsWithType(Type[] types)
        {
            return new ModelObjectEnumerator(model.Objects.Where(o => types.Any(t => t.IsInstanceOfType(o))));
        }
    }

    public class ModelObjectEnumerator
    {
        private readonly IEnumerator<ModelObject> objects;

        internal ModelObjectEnumerator(IEnumerable<ModelObject> objects)
        {
            this.objects = objects.ToList().GetEnumerator();
        }

        public ModelObject Current => objects.Current;

        public bool MoveNext()
        {
            return objects.MoveNext();
        }
    }
}
