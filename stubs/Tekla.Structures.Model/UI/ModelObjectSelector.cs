// Stand-in for the Tekla Structures Open API: the selection in the open model, kept in the
// stand-in's model file (see ModelFile.cs) and saved there at once.
using System.Collections;
using System.Linq;

namespace Tekla.Structures.Model.UI
{
    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetSelectedObjects()
        {
            return new ModelObjectEnumerator(ModelFile.Current.Objects.Where(o => o.Selected));
        }

        /// <summary>
        /// Makes exactly these objects the model's selection.
        /// </summary>
        public bool Select(ArrayList objects)
        {
            foreach (var modelObject in ModelFile.Current.Objects)
            {
                modelObject.Selected = objects.Contains(modelObject);
            }
            ModelFile.Current.Save();
            return true;
        }
    }
}
