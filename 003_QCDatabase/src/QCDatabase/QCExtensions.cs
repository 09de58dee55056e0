/*
 * Extension methods over a calculation project's entity model. They clone elements, positions and
 * their linked rows within or across projects, keep SortIndex values numbered 1..n, and delete
 * rows both in memory and through SQL. They also find or insert lookup rows and move single tables
 * to and from XML. Element.Clone works top-down: it copies the element, then its position links,
 * descriptions and images, and each link pulls the rows it references into the target project
 * through the FindOrClone overloads. Most mutating methods first change the project's in-memory
 * collections, then persist through QCCurrentData or raw SQL. When CloneChangeLog is set, it
 * collects a LogEntry for each element, description and position that cloning creates or reuses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;
using QCDatabase.Entities;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using QCRadUI;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Common;
 using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
 using System.Data.Entity.Infrastructure;

namespace QCDatabase
{
    public static class QCExtensions
    {
        /// <summary>
        /// Shared static sink for clone log entries; AddToLog writes to it only while it is
        /// non-null, so a caller assigns a list before cloning and reads it afterwards.
        /// </summary>
        public static ObservableListSource<LogEntry> CloneChangeLog;

        /// <summary>
        /// Returns the key properties of an entity type from the conceptual model, including
        /// non-public ones. The model's types are in the context's namespace, so they are matched
        /// by name. A type unknown to the context throws.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetPrimaryKeyFieldsFor(this IObjectContextAdapter context, Type entityType)
        {
            // Types are matched by simple name only, so SingleOrDefault throws if two model types
            // share a name, and yields null for an unknown type, which the next check turns into
            // an exception.
            var theType = context.ObjectContext.MetadataWorkspace.GetItems<EntityType>(DataSpace.CSpace)
                                 .SingleOrDefault(p => p.Name == entityType.Name);

            if (theType == null)
                throw new InvalidOperationException(string.Format("The type {0} is not known to the DbContext.",
                                                                  entityType.FullName));

            // Type.GetProperty returns null for a key member with no CLR property of that name, so
            // the returned list may contain null entries.
            return theType.KeyMembers.Select(k => entityType.GetProperty(k.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                          .ToList();
        }
        /// <summary>
        /// ObjectContext.GetObjectType maps a dynamic proxy type back to its entity type and
        /// returns other types unchanged, so the two types differ only for a proxy; null gives
        /// false.
        /// </summary>
        public static bool IsProxy(object type)
        {
            return type != null && System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(type.GetType()) != type.GetType();
        }
        /// <summary>
        /// Deep copy by a BinaryFormatter round trip through a memory stream; every object
        /// reachable from the source must be serializable or Serialize throws.
        /// </summary>
        public static T CloneObject<T>(this T source)
        {
            // The check uses the static type T, not the runtime type, and runs before the null
            // check, so even a null source of a non-serializable T throws.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            // Don't serialize a null object, simply return the default for that object
            if (ReferenceEquals(source, null))
            {
                return default(T);
            }

            var formatter = new BinaryFormatter();
            using (Stream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                // Serialize leaves the stream position at the end; without rewinding, Deserialize
                // would read nothing and fail.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }
        /// <summary>
        /// Moves one position link of an element to newIndex and renumbers the others 1..n around
        /// it, persisting each changed SortIndex through SaveElementHasPositionSortIndex. Example
        /// with four links at 1,2,3,4, moving the first to 3: the target is saved as 3, the others
        /// get 1 and 2, slot 3 is skipped, and the last keeps 4. Returns the index actually used.
        /// </summary>
        public static int MoveToIndex(this ElementHasPosition elepos, int newIndex, QCCurrentData curData)
        {
            List<ElementHasPosition> eleHasPosList = elepos.Element.ElementPositions.OrderBy(ep => ep.SortIndex).ToList();

            // Out-of-range targets wrap: zero or negative moves the item to the end, and a value
            // above the count moves it to the front.
            if (newIndex <= 0) newIndex = eleHasPosList.Count;
            if (newIndex > eleHasPosList.Count) newIndex = 1;
            int i = 1;
            for (int j = 0; j < eleHasPosList.Count; j++)
            {
                if (eleHasPosList[j].ElementHasPositionID == elepos.ElementHasPositionID)
                    curData.SaveElementHasPositionSortIndex(eleHasPosList[j], newIndex);
                else
                {
                    // Slot newIndex is reserved for the moved item, so the running counter jumps
                    // over it.
                    if (i == newIndex) i++;
                    // Only links whose index actually changes are written, which limits the number
                    // of saves.
                    if (eleHasPosList[j].SortIndex != i) curData.SaveElementHasPositionSortIndex(eleHasPosList[j], i);
                    i++;
                }
            }
            return newIndex;
        }

        /// <summary>
        /// Same renumbering as the position-link variant, for an element's image links. Each change
        /// is set on the entity in memory and then persisted through SaveEntityValueChange, with a
        /// template object naming SortIndex as the changed value.
        /// </summary>
        public static int MoveToIndex(this ElementHasImage eleImage, int newIndex, QCCurrentData curData)
        {
            List<ElementHasImage> eleHasImgList = eleImage.Element.ElementImages.OrderBy(ep => ep.SortIndex).ToList();

            if (newIndex <= 0) newIndex = eleHasImgList.Count;
            if (newIndex > eleHasImgList.Count) newIndex = 1;
            int i = 1;
            for (int j = 0; j < eleHasImgList.Count; j++)
            {
                if (eleHasImgList[j].ElementHasImageID == eleImage.ElementHasImageID)
                {
                    eleHasImgList[j].SortIndex = newIndex;
                    // The in-memory value is set before the save call so the UI lists see the new
                    // order at once.
                    curData.SaveEntityValueChange(eleHasImgList[j], eleHasImgList[j].Project, c => new ElementHasImage { SortIndex = newIndex });
                }
                else
                {
                    if (i == newIndex) i++;
                    if (eleHasImgList[j].SortIndex != i)
                    {
                        eleHasImgList[j].SortIndex = i;
                        curData.SaveEntityValueChange(eleHasImgList[j], eleHasImgList[j].Project, c => new ElementHasImage { SortIndex = i });
                    }
                    i++;
                }
            }
            return newIndex;
        }
        public static int MoveToIndex(this PositionHasImage posImage, int newIndex, QCCurrentData curData)
        {
            List<PositionHasImage> posHasImgList = posImage.Position.PositionImages.OrderBy(ep => ep.SortIndex).ToList();

            if (newIndex <= 0) newIndex = posHasImgList.Count;
            if (newIndex > posHasImgList.Count) newIndex = 1;
            int i = 1;
            for (int j = 0; j < posHasImgList.Count; j++)
            {
                if (posHasImgList[j].PositionHasImageID == posImage.PositionHasImageID)
                {
                    posHasImgList[j].SortIndex = newIndex;
                    curData.SaveEntityValueChange(posHasImgList[j], posHasImgList[j].Project, c => new PositionHasImage { SortIndex = newIndex });
                }
                else
                {
                    if (i == newIndex) i++;
                    if (posHasImgList[j].SortIndex != i)
                    {
                        posHasImgList[j].SortIndex = i;
                        curData.SaveEntityValueChange(posHasImgList[j], posHasImgList[j].Project, c => new PositionHasImage { SortIndex = i });
                    }
                    i++;
                }
            }
            return newIndex;
        }
        /// <summary>
        /// Same renumbering for a note's image links.
        /// </summary>
        public static int MoveToIndex(this NoteHasImage noteImage, int newIndex, QCCurrentData curData)
        {
            List<NoteHasImage> noteHasImgList = noteImage.Note.NoteImages.OrderBy(ep => ep.SortIndex).ToList();

            if (newIndex <= 0) newIndex = noteHasImgList.Count;
            if (newIndex > noteHasImgList.Count) newIndex = 1;
            int i = 1;
            for (int j = 0; j < noteHasImgList.Count; j++)
            {
                if (noteHasImgList[j].NoteHasImageID == noteImage.NoteHasImageID)
                {
                    noteHasImgList[j].SortIndex = newIndex;
                    curData.SaveEntityValueChange(noteHasImgList[j], noteHasImgList[j].Project, c => new NoteHasImage { SortIndex = newIndex });
                }
                else
                {
                    if (i == newIndex) i++;
                    if (noteHasImgList[j].SortIndex != i)
                    {
                        noteHasImgList[j].SortIndex = i;
                        curData.SaveEntityValueChange(noteHasImgList[j], noteHasImgList[j].Project, c => new NoteHasImage { SortIndex = i });
                    }
                    i++;
                }
            }
            return newIndex;
        }
        /// <summary>
        /// Same renumbering for a description's image links; here curData may be null, in which
        /// case only the in-memory SortIndex values change.
        /// </summary>
        public static int MoveToIndex(this DescriptionHasImage descImage, int newIndex, QCCurrentData curData)
        {
            List <DescriptionHasImage> descHasImgList = descImage.Description.DescriptionImages.OrderBy(ep => ep.SortIndex).ToList();

            if (newIndex <= 0) newIndex = descHasImgList.Count;
            if (newIndex > descHasImgList.Count) newIndex = 1;
            int i = 1;
            for (int j = 0; j < descHasImgList.Count; j++)
            {
                if (descHasImgList[j].DescriptionHasImageID == descImage.DescriptionHasImageID)
                {
                    descHasImgList[j].SortIndex = newIndex;
                    curData?.SaveEntityValueChange(descHasImgList[j], descHasImgList[j].Project, c => new DescriptionHasImage { SortIndex = newIndex });
                }
                else
                {
                    if (i == newIndex) i++;
                    if (descHasImgList[j].SortIndex != i)
                    {
                        descHasImgList[j].SortIndex = i;
                        curData?.SaveEntityValueChange(descHasImgList[j], descHasImgList[j].Project, c => new DescriptionHasImage { SortIndex = i });
                    }
                    i++;
                }
            }
            return newIndex;
        }

        /// <summary>
        /// Same renumbering for the project's own image links, reached through the link's Project;
        /// a null curData again leaves the change in memory only.
        /// </summary>
        public static int MoveToIndex(this ProjectHasImage descImage, int newIndex, QCCurrentData curData)
        {
            List<ProjectHasImage> descHasImgList = descImage.Project.ProjectImages.OrderBy(ep => ep.SortIndex).ToList();

            if (newIndex <= 0) newIndex = descHasImgList.Count;
            if (newIndex > descHasImgList.Count) newIndex = 1;
            int i = 1;
            for (int j = 0; j < descHasImgList.Count; j++)
            {
                if (descHasImgList[j].ProjectHasImageID == descImage.ProjectHasImageID)
                {
                    descHasImgList[j].SortIndex = newIndex;
                    curData?.SaveEntityValueChange(descHasImgList[j], descHasImgList[j].Project, c => new ProjectHasImage { SortIndex = newIndex });
                }
                else
                {
                    if (i == newIndex) i++;
                    if (descHasImgList[j].SortIndex != i)
                    {
                        descHasImgList[j].SortIndex = i;
                        curData?.SaveEntityValueChange(descHasImgList[j], descHasImgList[j].Project, c => new ProjectHasImage { SortIndex = i });
                    }
                    i++;
                }
            }
            return newIndex;
        }

        /// <summary>
        /// Repairs a project's element order only when it is visibly broken, renumbering all
        /// elements 1..n in their current SortIndex order through SaveElementSortIndex. A null
        /// project is ignored.
        /// </summary>
        public static void FixElementSortInidices(this Project prj, QCCurrentData curData)
        {
            if (prj == null) return;
            // Broken means some index exceeds the element count or some index is used twice.
            // Example: three elements at 1,3,3 repeat index 3 and become 1,2,3. The
            // non-short-circuit | evaluates both tests.
            if (prj.Elements.Where(el => el.SortIndex > prj.Elements.Count).Count() > 0
            | prj.Elements.GroupBy(el => el.SortIndex).SelectMany(grp => grp.Skip(1)).Count() > 0
                )
            {
                int i = 1;
                // The ordered list is materialised first so the saves, which change SortIndex, do
                // not disturb the ordering being enumerated.
                foreach (Element ele in prj.Elements.OrderBy(el => el.SortIndex).ToList())
                {
                    if (ele.SortIndex != i) curData.SaveElementSortIndex(ele, i);
                    i++;
                }
            }
        }

        /// <summary>
        /// Moves an element within its project to newIndex, wrapping out-of-range targets like the
        /// other overloads. Returns -1 when the saving call reports failure; nothing in memory is
        /// shifted in that case.
        /// </summary>
        public static int MoveToIndex(this Element ele, int newIndex, QCCurrentData curData)
        {
            // Indices must be a clean 1..n before the shift below, otherwise the range arithmetic
            // would leave gaps or duplicates.
            FixElementSortInidices(ele.Project, curData);
            if (newIndex <= 0) newIndex = ele.Project.Elements.Count;
            if (newIndex > ele.Project.Elements.Count) newIndex = 1;
            // jetzt tauschen wir die SortIndices
            int oldIndex = ele.SortIndex;

            // save new sortindex for element via sql
            if (!curData.SaveElementSortIndex(ele, oldIndex, newIndex)) return -1;

            // Only the elements between the old and new slot move by one. Example: moving from 5
            // to 2 raises elements at 2,3,4 to 3,4,5; moving from 2 to 5 lowers those at 3,4,5 to
            // 2,3,4. These shifts are applied in memory by this method.
            if (newIndex < oldIndex)
            {
                foreach (Element e in
                    ele.Project.Elements.Where(e => e.SortIndex >= newIndex && e.SortIndex < oldIndex))
                {
                    e.SortIndex++;
                }
            }
            else if (oldIndex < newIndex)
            {
                foreach (Element e in
                    ele.Project.Elements.Where(e => e.SortIndex > oldIndex && e.SortIndex <=  newIndex))
                {
                    e.SortIndex--;
                }
            }

            // The moved element takes its slot last, after the others have made room, and is then
            // written back with UpdateEntityInDb.
            ele.SortIndex = newIndex;
            curData.UpdateEntityInDb<Element>(ele);
            return newIndex;
        }

        /// <summary>
        /// Unlike FixElementSortInidices, this renumbers unconditionally; each element whose index
        /// differs from its rank 1..n is saved.
        /// </summary>
        public static void UpdateElementSortIndices(this Project prj, QCCurrentData curData)
        {
            // create new sortindices 1-n for elements
            List<Element> eleList = prj.Elements.OrderBy(ep => ep.SortIndex).ToList();
            int i = 1;
            for (int j = 0; j < eleList.Count; j++)
            {
                if (eleList[j].SortIndex != i) curData.SaveElementSortIndex(eleList[j], i);
                i++;
            }
        }

        /// <summary>
        /// Renumbers an element's position links 1..n in their current order, saving only the links
        /// whose index changes.
        /// </summary>
        public static void UpdatePositionSortIndices(this Element ele, QCCurrentData curData)
        {
            List<ElementHasPosition> eleHasPosList = ele.ElementPositions.OrderBy(ep => ep.SortIndex).ToList();

            int i = 1;
            for (int j = 0; j < eleHasPosList.Count; j++)
            {
                if (eleHasPosList[j].SortIndex != i) curData.SaveElementHasPositionSortIndex(eleHasPosList[j], i);
                i++;
            }
        }

        /// <summary>
        /// Silently does nothing when no log list has been assigned, so cloning works the same with
        /// or without logging.
        /// </summary>
        private static void AddToLog(this QCDbItem item, QuickCalc.ItemChange change)
        {
            if (CloneChangeLog == null) return;
            CloneChangeLog.Add(new LogEntry(item, change));
        }
        /// <summary>
        /// Copies an element with its position links, descriptions, images and variables into
        /// targetProject, which may be its own project. Optional arguments override name, factor,
        /// factor string, group and flags; NaN for newFactor means keep the source factor. Returns
        /// null for a null source.
        /// </summary>
        public static Element Clone(this Element ele, Project targetProject, QCCurrentData curData, string newName = null, 
            double newFactor = double.NaN, string newFactorString = null, ElementGroup newEleGroup = null, bool cloneImages = true,
            bool raiseChangedEvents = true, bool positionCheckName = false, bool positionCheckUnit = false,
            Flag newElementFlag = null, Flag newPositionFlag = null)
        {
            if (ele == null) return null;
            // The shallow copy gets a fresh ElementID so it is a distinct row even within the same
            // project.
            var newEle = ele.ShallowCopy();
            newEle.ElementID = Guid.NewGuid();
            // Across projects the category, unit and flag must point at rows of the target
            // project, so each is found there by key or cloned into it.
            if (targetProject != ele.Project)
            {
                newEle.SetProject(targetProject);
                if (ele.CategoryRow != null) newEle.SetCategory(ele.CategoryRow.FindOrClone(targetProject, curData));
                if (ele.UnitRow != null) newEle.SetUnit(ele.UnitRow.FindOrClone(targetProject, curData));
                if (ele.FlagRow != null) newEle.SetFlag(ele.FlagRow.FindOrClone(targetProject, curData));
            }
            // An explicit new flag overrides whatever flag was copied or remapped above.
            if (newElementFlag != null) newEle.SetFlag(newElementFlag.FindOrClone(targetProject, curData));
            newEle.AddedDate = DateTime.Now;
            // The source project's ID is stored on the copy as its origin.
            newEle.OriginalCatalogueID = ele.ProjectID;
            if (newName != null) newEle.NameColumn = newName;
            else newEle.NameColumn = ele.NameColumn;
            if (!double.IsNaN(newFactor)) newEle.Factor = newFactor;
            else newEle.Factor = ele.Factor;
            if (newFactorString != null) newEle.FactorString = newFactorString;
            else newEle.FactorString = ele.FactorString;
            // The group is always resolved in the target project; in the same project FindOrClone
            // returns the group unchanged, and a null group stays null.
            if (newEleGroup != null) newEle.SetElementGroup(newEleGroup.FindOrClone(targetProject, curData));
            else newEle.SetElementGroup(ele.GroupRow.FindOrClone(targetProject, curData));
            // The copy is appended after the current last element.
            newEle.SortIndex = targetProject.Elements.Count() + 1;

            // The shallow copy would otherwise share the source's link lists; fresh lists keep the
            // two elements' children apart.
            newEle.ElementPositions = new ObservableListSource<ElementHasPosition>();
            newEle.ElementImages = new ObservableListSource<ElementHasImage>();
            // Notifications are suspended for the add; a collection-changed event is raised
            // explicitly at the end, and only when raiseChangedEvents is set.
            targetProject.Elements.DeactivateNotifications();
            targetProject.Elements.Add(newEle);
            targetProject.Elements.ActivateNotifications();

            // The source's variable list is refreshed before reading it, and each variable is
            // found or cloned with the new element as its parent, so the copy ends up with its own
            // variables.
            ele.RefreshVariableList();
            foreach (var v in ele.GetVariables())
            {
                v.FindOrClone(targetProject, curData, newEle);
            }
            newEle.RefreshVariableList();

            // The element is stored before its child links below, which refer to it; passing the
            // project only when events are wanted lets the data layer decide whether to notify.
            if (curData != null) curData.AddEntityToDb(newEle, raiseChangedEvents ? targetProject : null);
            newEle.ElementPositions.DeactivateNotifications();
            foreach (ElementHasPosition elePos in ele.ElementPositions)
            {
                // In the same project each new link points at the same Position; across projects
                // the position is found by number or cloned.
                newEle.ElementPositions.Add(Clone(elePos, newEle, curData, raiseChangedEvents, positionCheckName, positionCheckUnit, newPositionFlag));
            }
            newEle.ElementPositions.ActivateNotifications();

            newEle.Project.ItemDescriptions.DeactivateNotifications();
            // The returned description link is not needed here because Clone adds it to the
            // project's ItemDescriptions itself.
            foreach (ItemHasDescription eleDesc in ele.ElementDescriptions)
            {
                eleDesc.Clone(newEle, curData, raiseChangedEvents);
            }
            newEle.Project.ItemDescriptions.ActivateNotifications();

            newEle.ElementImages.DeactivateNotifications();
            // With cloneImages false the copy starts with an empty image list.
            if (cloneImages)
            {
                foreach (ElementHasImage eleImg in ele.ElementImages)
                {
                    newEle.ElementImages.Add(eleImg.Clone(newEle, curData, raiseChangedEvents));
                }
            }
            newEle.ElementImages.ActivateNotifications();

            // Both the data-changed event and the collection event are skipped when
            // raiseChangedEvents is false, so bulk callers can refresh once at the end.
            if (curData != null && raiseChangedEvents) curData.RaiseDataChanged(targetProject);

            if (raiseChangedEvents)
                targetProject.Elements.RaiseOnCollectionChangedEvent(
                    System.Collections.Specialized.NotifyCollectionChangedAction.Add,
                    new List<Element>{newEle});

            // The new element is logged as created.
            AddToLog(newEle, QuickCalc.ItemChange.Created);
            return newEle;
        }
        /// <summary>
        /// Copies one element-position link onto targetElement with a new ID, adds it to the target
        /// project's list and, when curData is given, stores it.
        /// </summary>
        public static ElementHasPosition Clone(this ElementHasPosition elePos, Element targetElement, QCCurrentData curData, 
            bool raiseChangedEvents = true, bool positionCheckName = false, bool positionCheckUnit = false, 
            Flag newPositionFlag = null)
        {
            var newElePos = elePos.ShallowCopy();
            newElePos.ElementHasPositionID = Guid.NewGuid();
            newElePos.SetElement(targetElement);
            // Across projects the linked position is looked up by number in the target project or
            // cloned with its images, passing on the name and unit checks and the replacement
            // flag.
            if (targetElement.Project != elePos.Project)
            {
                newElePos.SetProject(targetElement.Project);
                newElePos.SetPosition(elePos.Position.FindOrClone(targetElement.Project, curData, raiseChangedEvents, null, false, null, true, true, positionCheckName, positionCheckUnit, newPositionFlag));
            }
            targetElement.Project.ElementPositions.Add(newElePos);

            if (curData != null) curData.AddEntityToDb(newElePos, raiseChangedEvents ? targetElement.Project : null);
            return newElePos;
        }
        /// <summary>
        /// Copies one element-image link onto targetElement; across projects the image is found by
        /// ID in the target or copied, within one project both links share the same Image.
        /// </summary>
        public static ElementHasImage Clone(this ElementHasImage eleImg, Element targetElement, QCCurrentData curData, bool raiseChangedEvents = true)
        {
            var newEleImg = eleImg.ShallowCopy();
            newEleImg.ElementHasImageID = Guid.NewGuid();
            newEleImg.SetElement(targetElement);
            if (targetElement.Project != eleImg.Project)
            {
                newEleImg.SetProject(targetElement.Project);
                newEleImg.SetImage(eleImg.Image.FindOrClone(targetElement.Project, curData, raiseChangedEvents));
            }
            targetElement.Project.ElementImages.Add(newEleImg);
            if (curData != null) curData.AddEntityToDb(newEleImg, raiseChangedEvents ? targetElement.Project : null);
            return newEleImg;
        }
        /// <summary>
        /// Copies a description link onto targetItem. The project is taken from an Element or
        /// Position target; other item kinds leave it null.
        /// </summary>
        public static ItemHasDescription Clone(this ItemHasDescription itemDesc, QCDbItem targetItem, QCCurrentData curData, bool raiseChangedEvents = true)
        {
            var newItemDesc = itemDesc.ShallowCopy();
            newItemDesc.ItemHasDescriptionID = Guid.NewGuid();
            newItemDesc.SetParent(targetItem);
            Project prj = null;
            if (targetItem is Element) prj = (targetItem as Element).Project;
            if (targetItem is Position) prj = (targetItem as Position).Project;
            // Across projects the description itself is found or cloned, which also copies its
            // images and text variables.
            if (prj != itemDesc.Project)
            {
                newItemDesc.SetProject(prj);
                newItemDesc.SetDescription(itemDesc.Description.FindOrClone(prj, curData, raiseChangedEvents));
            }
            prj.ItemDescriptions.Add(newItemDesc);
            if (curData != null) curData.AddEntityToDb(newItemDesc, raiseChangedEvents ? prj : null);
            return newItemDesc;
        }
        /// <summary>
        /// Copies a description-image link onto targetDescription; unlike the other link clones it
        /// takes no event argument and persists through UpdateEntityInDb.
        /// </summary>
        public static DescriptionHasImage Clone(this DescriptionHasImage descImg, Description targetDescription, QCCurrentData curData)
        {
            var newDescImg = descImg.ShallowCopy();
            newDescImg.DescriptionHasImageID = Guid.NewGuid();
            newDescImg.SetDescription(targetDescription);
            if (targetDescription.Project != descImg.Project)
            {
                newDescImg.SetProject(targetDescription.Project);
                newDescImg.SetImage(descImg.Image.FindOrClone(targetDescription.Project, curData));
            }
            targetDescription.Project.DescriptionImages.Add(newDescImg);
            if (curData != null) curData.UpdateEntityInDb(newDescImg);
            return newDescImg;
        }
        /// <summary>
        /// Pattern shared by the FindOrClone overloads: null returns null, the same project returns
        /// the source itself, otherwise a row with the same ID in the target project is reused, and
        /// failing that a shallow copy keeping the ID is moved to the target, added to its
        /// collection and stored.
        /// </summary>
        public static Addition FindOrClone(this Addition add, Project targetProject, QCCurrentData curData)
        {
            if (add == null) return null;
            if (targetProject == add.Project) return add;
            // The ID is kept on the copy, so a second call for the same addition finds the first
            // copy instead of making another.
            var result = targetProject.Additions.FirstOrDefault(a => a.AdditionID == add.AdditionID);
            if (result == null)
            {
                result = add.ShallowCopy();
                result.SetProject(targetProject);
                targetProject.Additions.Add(result);
                if (curData != null) curData.AddEntityToDb(result);
            }
            return result;
        }
        public static BuildingStep FindOrClone(this BuildingStep step, Project targetProject, QCCurrentData curData)
        {
            if (step == null) return null;
            if (targetProject == step.Project) return step;
            var result = targetProject.BuildingSteps.FirstOrDefault(s => s.BuildingStepID == step.BuildingStepID);
            if (result == null)
            {
                result = step.ShallowCopy();
                result.SetProject(targetProject);
                targetProject.BuildingSteps.Add(result);
                if (curData != null) curData.AddEntityToDb(result);
            }
            return result;
        }
        /// <summary>
        /// An LB group copy also needs its price group present in the target project, so that is
        /// resolved first.
        /// </summary>
        public static LBGroup FindOrClone(this LBGroup lbGrp, Project targetProject, QCCurrentData curData)
        {
            if (lbGrp == null) return null;
            if (targetProject == lbGrp.Project) return lbGrp;
            var result = targetProject.LBGroups.FirstOrDefault(l => l.LBGroupID == lbGrp.LBGroupID);
            if (result == null)
            {
                result = lbGrp.ShallowCopy();
                result.SetProject(targetProject);
                result.SetPriceGroup(lbGrp.PriceGroup.FindOrClone(targetProject, curData));
                targetProject.LBGroups.Add(result);
                if (curData != null) curData.AddEntityToDb(result);
            }
            return result;
        }
        public static ElementCategory FindOrClone(this ElementCategory cat, Project targetProject, QCCurrentData curData)
        {
            if (cat == null) return null;
            if (targetProject == cat.Project) return cat;
            var result = targetProject.ElementCategories.FirstOrDefault(c => c.ElementCategoryID == cat.ElementCategoryID);
            if (result == null)
            {
                result = cat.ShallowCopy();
                result.SetProject(targetProject);
                targetProject.ElementCategories.Add(result);
                if (curData != null) curData.AddEntityToDb(result);
            }
            return result;
        }

        public static ElementGroup FindOrClone(this ElementGroup grp, Project targetProject, QCCurrentData curData)
        {
            if (grp == null) return null;
            if (targetProject == grp.Project) return grp;
            var result = targetProject.ElementGroups.FirstOrDefault(g => g.ElementGroupID == grp.ElementGroupID);
            if (result == null)
            {
                result = grp.ShallowCopy();
                result.SetProject(targetProject);
                targetProject.ElementGroups.Add(result);
                if (curData != null) curData.AddEntityToDb(result);
            }
            return result;
        }
        /// <summary>
        /// Units are matched by their text rather than ID, and a copy gets a fresh UnitID; two
        /// source units with the same text therefore map to one unit in the target.
        /// </summary>
        public static Unit FindOrClone(this Unit unit, Project targetProject, QCCurrentData curData)
        {
            if (unit == null) return null;
            if (targetProject == unit.Project) return unit;
            var result = targetProject.Units.FirstOrDefault(u => u.UnitString == unit.UnitString);
            if (result == null)
            {
                result = unit.ShallowCopy();
                result.UnitID = Guid.NewGuid();
                result.SetProject(targetProject);
                targetProject.Units.Add(result);
                if (curData != null) curData.AddEntityToDb(result);
            }
            return result;
        }
        /// <summary>
        /// Flags keep their FlagID across projects, so repeated cloning reuses the first copy.
        /// </summary>
        public static Flag FindOrClone(this Flag flag, Project targetProject, QCCurrentData curData)
        {
            if (flag == null) return null;
            if (targetProject == flag.Project) return flag;
            var result = targetProject.Flags.FirstOrDefault(u => u.FlagID == flag.FlagID);
            if (result == null)
            {
                result = flag.ShallowCopy();
                result.FlagID = flag.FlagID;
                result.SetProject(targetProject);
                targetProject.Flags.Add(result);
                if (curData != null) curData.AddEntityToDb(result);
            }
            return result;
        }
        /// <summary>
        /// Resolving the parent recursively brings the whole ancestor chain into the target
        /// project; the chain ends when a parent is null.
        /// </summary>
        public static PositionClassification FindOrClone(this PositionClassification posClass, Project targetProject, QCCurrentData curData)
        {
            if (posClass == null) return null;
            if (targetProject == posClass.Project) return posClass;
            var result = targetProject.PositionClassifications.FirstOrDefault(p => p.PositionClassificationID == posClass.PositionClassificationID);
            if (result == null)
            {
                result = posClass.ShallowCopy();
                result.SetProject(targetProject);
                // The parent is resolved before the child is added, so it is already in the target
                // collection when the child refers to it.
                result.SetParent(posClass.Parent.FindOrClone(targetProject, curData));
                targetProject.PositionClassifications.Add(result);
                if (curData != null) curData.AddEntityToDb(result);
            }
            return result;
        }
        /// <summary>
        /// Copies a position-image link onto targetPosition; across projects the image is found by
        /// ID or copied.
        /// </summary>
        public static PositionHasImage Clone(this PositionHasImage posImg, Position targetPosition, QCCurrentData curData, bool raiseChangedEvents = true)
        {
            var newPosImg = posImg.ShallowCopy();
            newPosImg.PositionHasImageID = Guid.NewGuid();
            newPosImg.SetPosition(targetPosition);
            if (targetPosition.Project != posImg.Project)
            {
                newPosImg.SetProject(targetPosition.Project);
                newPosImg.SetImage(posImg.Image.FindOrClone(targetPosition.Project, curData, raiseChangedEvents));
            }
            targetPosition.Project.PositionImages.Add(newPosImg);
            if (curData != null) curData.AddEntityToDb(newPosImg, raiseChangedEvents ? targetPosition.Project : null);
            return newPosImg;
        }
        /// <summary>
        /// Variables are identified by name and parent item, not by ID; parentItem defaults to the
        /// target project, meaning a project-level variable.
        /// </summary>
        public static Variable FindOrClone(this Variable var, Project targetProject, QCCurrentData curData, QCDbItem parentItem = null)
        {
            if (var == null) return null;
            if (parentItem == null) parentItem = targetProject;
            // The source is reused only when both project and parent already match; a different
            // parent in the same project produces a copy.
            if (targetProject == var.Project && parentItem == var.GetParentItem()) return var;
            var result = targetProject.Variables.FirstOrDefault(v => v.VariableName == var.VariableName && v.GetParentItem() == parentItem);
            if (result == null)
            {
                result = var.ShallowCopy();
                // A copy gets a new VariableID and a unit resolved in the target project, then is
                // persisted through UpdateEntityInDb.
                result.VariableID = Guid.NewGuid();
                result.SetUnit(var.UnitRow.FindOrClone(targetProject, curData));
                result.SetProject(targetProject);
                result.SetParentItem(parentItem);
                targetProject.Variables.Add(result);
                if (curData != null) curData.UpdateEntityInDb(result);
            }
            return result;
        }
        /// <summary>
        /// Text variables are matched by TextVariableID, the same key the description placeholders
        /// below are looked up by.
        /// </summary>
        public static TextVariable FindOrClone(this TextVariable var, Project targetProject, QCCurrentData curData)
        {
            if (var == null) return null;
            if (targetProject == var.Project) return var;
            var result = targetProject.TextVariables.FirstOrDefault(v => v.TextVariableID == var.TextVariableID);
            if (result == null)
            {
                result = var.ShallowCopy();
                result.SetProject(targetProject);
                targetProject.TextVariables.Add(result);
                if (curData != null) curData.UpdateEntityInDb(result);
            }
            return result;
        }
        /// <summary>
        /// Images keep their ImageID across projects; the project is passed to the store call only
        /// when events are wanted.
        /// </summary>
        public static Image FindOrClone(this Image img, Project targetProject, QCCurrentData curData, bool raiseChangedEvents = true)
        {
            if (img == null) return null;
            if (targetProject == img.Project) return img;
            var result = targetProject.Images.FirstOrDefault(i => i.ImageID == img.ImageID);
            if (result == null)
            {
                result = img.ShallowCopy();
                result.SetProject(targetProject);
                targetProject.Images.Add(result);
                if (curData != null) curData.AddEntityToDb(result, raiseChangedEvents ? targetProject : null);
            }
            return result;
        }

        /// <summary>
        /// Finds or clones a description into targetProject, then brings every text variable its
        /// text refers to. A found copy is logged with ItemChange.None and a new one with Created.
        /// </summary>
        public static Description FindOrClone(this Description desc, Project targetProject, QCCurrentData curData, bool raiseChangedEvents = true)
        {
            if (desc == null) return null;
            if (targetProject == desc.Project) return desc;
            var result = targetProject.Descriptions.FirstOrDefault(d => d.DescriptionID == desc.DescriptionID);
            if (result == null)
            {
                result = desc.ShallowCopy();
                result.SetProject(targetProject);
                if (targetProject != desc.Project && desc.BuildingStepRow != null)
                    result.SetBuildingStep(desc.BuildingStepRow.FindOrClone(targetProject, curData));
                // A new copy gets an empty image list, which is filled only after the description
                // itself is stored, since each image link refers to it.
                result.DescriptionImages = new ObservableListSource<DescriptionHasImage>();
                targetProject.Descriptions.Add(result);
                if (curData != null) curData.AddEntityToDb(result, raiseChangedEvents? targetProject : null);
                foreach (DescriptionHasImage descImg in desc.DescriptionImages)
                {
                    result.DescriptionImages.Add(descImg.Clone(result, curData));
                }
 
                AddToLog(result, QuickCalc.ItemChange.Created);
            }
            else
            {
                AddToLog(result, QuickCalc.ItemChange.None);
            }
            // Each {name} placeholder in the text yields the name between the braces. Example:
            // "Width {W1} by {H}" yields W1 and H; each is looked up by ID in the source project
            // and, when found, copied to the target. This step also runs for an existing copy.
            foreach (var a in Regex.Matches(result.LongText, @"\{([^}]*)\}").Cast<Match>().Select(x => x.Groups[1].Value).ToList())
            {
                TextVariable textVar = desc.Project.TextVariables.FirstOrDefault(t => t.TextVariableID == a);
                textVar?.FindOrClone(targetProject, curData);

            }
            return result;
        }
        /// <summary>
        /// Unlike FindOrClone, this always makes a new description with a fresh string ID, even
        /// within the same project, and writes no log entry. Its images and referenced text
        /// variables are brought along as in FindOrClone.
        /// </summary>
        public static Description Clone(this Description desc, Project targetProject, QCCurrentData curData, bool useLocalContext = true, QCData targetContext = null)
        {
            if (desc == null) return null;
            Description result = null;
            if (result == null)
            {
                result = desc.ShallowCopy();
                result.DescriptionID = Guid.NewGuid().ToString();
                result.SetProject(targetProject);
                if (targetProject != desc.Project && desc.BuildingStepRow != null)
                    result.SetBuildingStep(desc.BuildingStepRow.FindOrClone(targetProject, curData));
                targetProject.Descriptions.Add(result);
                if (curData != null) curData.AddEntityToDb(result);
                result.DescriptionImages = new ObservableListSource<DescriptionHasImage>();
                foreach (DescriptionHasImage descImg in desc.DescriptionImages)
                {
                    result.DescriptionImages.Add(descImg.Clone(result, curData));
                }
            }
            foreach (var a in Regex.Matches(result.LongText, @"\{([^}]*)\}").Cast<Match>().Select(x => x.Groups[1].Value).ToList())
            {
                TextVariable textVar = desc.Project.TextVariables.FirstOrDefault(t => t.TextVariableID == a);
                textVar?.FindOrClone(targetProject, curData);

            }
            return result;
        }
        /// <summary>
        /// Copies a price set onto targetPosition with a new ID; the price group is always resolved
        /// in the position's project, which in the same project returns it unchanged. The store
        /// call always passes the project.
        /// </summary>
        public static PriceSet Clone(this PriceSet ps, Position targetPosition, QCCurrentData curData)
        {
            var newPs = ps.ShallowCopy();
            newPs.PriceSetID = Guid.NewGuid();
            if (targetPosition.Project != ps.Project)
            {
                newPs.SetProject(targetPosition.Project);
            }
            newPs.SetPriceGroup(ps.PriceGroup.FindOrClone(targetPosition.Project, curData));
            newPs.SetPosition(targetPosition);
            targetPosition.Project.PriceSets.Add(newPs);

            if (curData != null) curData.AddEntityToDb(newPs, targetPosition.Project);
            return newPs;
        }
        /// <summary>
        /// Lookup also requires the target ProjectID, so a group is reused only when it already
        /// belongs to the target project.
        /// </summary>
        public static PriceGroup FindOrClone(this PriceGroup pg, Project targetProject, QCCurrentData curData)
        {
            if (pg == null) return null;
            if (targetProject == pg.Project) return pg;
            var result = targetProject.PriceGroups.FirstOrDefault(p => p.PriceGroupID == pg.PriceGroupID && p.ProjectID == targetProject.ProjectID);
            if (result == null)
            {
                result = pg.ShallowCopy();
                result.SetProject(targetProject);
                // The shallow copy would carry the source's child lists; empty ones keep the
                // copied group from listing rows of the other project.
                result.PriceSets = new ObservableListSource<PriceSet>();
                result.ProductGroups = new ObservableListSource<ProductGroup>();
                result.LBGroups = new ObservableListSource<LBGroup>();

                targetProject.PriceGroups.Add(result);
                if (curData != null) curData.AddEntityToDb(result, targetProject);
            }
           
            return result;
        }
        /// <summary>
        /// Product groups follow the same pattern, with their position list emptied and their price
        /// group resolved in the target first.
        /// </summary>
        public static ProductGroup FindOrClone(this ProductGroup pg, Project targetProject, QCCurrentData curData)
        {
            if (pg == null) return null;
            if (targetProject == pg.Project) return pg;
            var result = targetProject.ProductGroups.FirstOrDefault(p => p.ProductGroupID == pg.ProductGroupID && p.ProjectID == targetProject.ProjectID);
            if (result == null)
            {
                result = pg.ShallowCopy();
                result.SetProject(targetProject);
                result.Positions = new ObservableListSource<Position>();
                result.SetPriceGroup(pg.PriceGroup.FindOrClone(targetProject, curData));
                targetProject.ProductGroups.Add(result);
                if (curData != null) curData.AddEntityToDb(result);
            }
            return result;
        }

        /// <summary>
        /// Finds or clones a position into targetProject. In the same project it returns the
        /// source, unless duplicate is set, which needs a newPosNumber and otherwise logs an error
        /// and returns null. Across projects an existing position with the same number is reused,
        /// unless the name or unit checks reveal a conflict.
        /// </summary>
        public static Position FindOrClone(this Position pos, Project targetProject, QCCurrentData curData, 
            bool useLocalContext = true, QCData targetContext = null, bool duplicate = false, string newPosNumber = null, 
            bool raiseChangedEvents = true, bool cloneImages = true, bool alsoCheckName = false, bool alsoCheckUnit = false,
            Flag newPositionFlag = null
            )
        {
            if (pos == null) return null;
            // Same project without duplicate: nothing to copy, logged as reused.
            if (targetProject == pos.Project && (!duplicate)) {
                AddToLog(pos, QuickCalc.ItemChange.None);
                return pos; }
            if (targetProject == pos.Project && duplicate && newPosNumber == null) {
                AddToLog(pos, QuickCalc.ItemChange.Error);
                return null;
            }

            bool logAdd = false;
            // With duplicate set no lookup is made, so a new copy is always created; otherwise the
            // match is by position number within the target project.
            var result = duplicate ? null : targetProject.Positions.FirstOrDefault(p => p.PositionNumber == pos.PositionNumber && p.ProjectID == targetProject.ProjectID);
            if (result != null)
            {
                // logAdd first collects conflicts: a differing name or unit means the match is a
                // different position that happens to share the number.
                if ((alsoCheckName) && (!duplicate))
                    logAdd |= pos.Name != result.Name;
                if ((alsoCheckUnit) && (!duplicate))
                    logAdd |= pos.Unit != result.Unit;
                if (logAdd)
                {
                    result = null;
                    // On a conflict the copy gets a new number, the original number plus an
                    // underscore and the current tick count, unless the caller supplied one.
                    if (newPosNumber == null) newPosNumber = pos.PositionNumber + "_" + System.DateTime.Now.Ticks.ToString();
                    // The conflict number is cut to 39 characters. Example: a 25-character number
                    // plus underscore and an 18-digit tick value gives 44 characters, of which 39
                    // are kept.
                    if (newPosNumber.Length > 39) newPosNumber = newPosNumber.Substring(0, 39);
                }
            }
            if (result == null)
            {
                // From here logAdd means a new position was created, which decides the log entry
                // at the end.
                logAdd = true;
                result = pos.ShallowCopy();
                result.PositionID = Guid.NewGuid();
                if (newPosNumber != null) result.PositionNumber = newPosNumber;
                result.SetProject(targetProject);
                // Every reference is remapped into the target project: additions, building step,
                // unit, product group, classification and flag, each found by key or cloned.
                result.SetAdd1(pos.Add1Row.FindOrClone(targetProject, curData));
                result.SetAdd2(pos.Add2Row.FindOrClone(targetProject, curData));
                result.SetAdd3(pos.Add3Row.FindOrClone(targetProject, curData));
                result.SetAdd4(pos.Add4Row.FindOrClone(targetProject, curData));
                result.SetAdd5(pos.Add5Row.FindOrClone(targetProject, curData));
                result.SetAdd6(pos.Add6Row.FindOrClone(targetProject, curData));
                result.SetAddOther(pos.AddOtherRow.FindOrClone(targetProject, curData));
                result.SetAddWageAverage(pos.AddWageAvarageRow.FindOrClone(targetProject, curData));
                result.SetAddWages(pos.AddWagesRow.FindOrClone(targetProject, curData));
                result.SetBuildingStep(pos.BuildingStepRow.FindOrClone(targetProject, curData));
                result.SetUnit(pos.UnitRow.FindOrClone(targetProject, curData));
                result.SetProductGroup(pos.ProductGroup.FindOrClone(targetProject, curData));
                result.SetClassification(pos.ClassificationRow.FindOrClone(targetProject, curData));
                result.SetFlag(pos.FlagRow.FindOrClone(targetProject, curData));
                if (newPositionFlag != null) result.SetFlag(newPositionFlag.FindOrClone(targetProject, curData));
                // The LB group is chosen by the first two characters of the position number,
                // uppercased; it is copied into the target but not assigned to the position. A
                // number shorter than two characters throws here.
                var lbGroup = pos.Project.LBGroups.FirstOrDefault(l => l.LBGroupID == pos.PositionNumber.Substring(0, 2).ToUpper());
                if (lbGroup != null) lbGroup.FindOrClone(targetProject, curData);
                // Fresh child lists keep the copy from sharing the source's price sets and image
                // links.
                result.PositionsPrices = new ObservableListSource<PriceSet>();
                result.PositionImages = new ObservableListSource<PositionHasImage>();
                targetProject.Positions.Add(result);
                // The position is stored before its price sets, descriptions and images, which
                // refer to it.
                if (curData != null) curData.AddEntityToDb(result, raiseChangedEvents ? targetProject : null);
                foreach (PriceSet ps in pos.PositionsPrices)
                {
                    result.PositionsPrices.Add(ps.Clone(result, curData));
                }
                result.Project.ItemDescriptions.DeactivateNotifications();
                foreach (ItemHasDescription posDesc in pos.PositionDescriptions)
                {
                    posDesc.Clone(result, curData, raiseChangedEvents);
                }
                result.Project.ItemDescriptions.ActivateNotifications();
                result.PositionImages.DeactivateNotifications();
                if (cloneImages)
                {
                    foreach (PositionHasImage posImg in pos.PositionImages)
                    {
                        result.PositionImages.Add(posImg.Clone(result, curData, raiseChangedEvents));
                    }
                }
                result.PositionImages.ActivateNotifications();
            }
            // Reused positions are logged as unchanged and new ones as created.
            AddToLog(result, logAdd? QuickCalc.ItemChange.Created : QuickCalc.ItemChange.None);
            return result;
        }

        /// <summary>
        /// Overwrites targetPosition with the source's scalar values and remaps its references into
        /// the target's project, keeping the target's PositionID and ProjectID.
        /// </summary>
        public static void CloneValuesToOtherPosition(this Position pos, Position targetPosition, QCCurrentData curData)
        {
            var id = targetPosition.PositionID;
            var targetProject = targetPosition.Project;
            foreach (PropertyInfo p in typeof(Position).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                // The target keeps its project; [NotMapped] properties only lead to the mapped
                // columns or to the current price set, whose price sets are cloned below.
                if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0 || p.Name == nameof(Position.ProjectID) ||
                    p.IsDefined(typeof(System.ComponentModel.DataAnnotations.Schema.NotMappedAttribute), true)) continue;
                // Nullable types are unwrapped so properties such as int? or DateTime? count as
                // scalar; navigation and collection properties are skipped.
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(Guid))
                    p.SetValue(targetPosition, p.GetValue(pos));
            }
            // PositionID is a Guid and was overwritten by the loop, so the target's own ID is put
            // back.
            targetPosition.PositionID = id;
            targetPosition.SetAdd1(pos.Add1Row.FindOrClone(targetProject, curData));
            targetPosition.SetAdd2(pos.Add2Row.FindOrClone(targetProject, curData));
            targetPosition.SetAdd3(pos.Add3Row.FindOrClone(targetProject, curData));
            targetPosition.SetAdd4(pos.Add4Row.FindOrClone(targetProject, curData));
            targetPosition.SetAdd5(pos.Add5Row.FindOrClone(targetProject, curData));
            targetPosition.SetAdd6(pos.Add6Row.FindOrClone(targetProject, curData));
            targetPosition.SetAddOther(pos.AddOtherRow.FindOrClone(targetProject, curData));
            targetPosition.SetAddWageAverage(pos.AddWageAvarageRow.FindOrClone(targetProject, curData));
            targetPosition.SetAddWages(pos.AddWagesRow.FindOrClone(targetProject, curData));
            targetPosition.SetBuildingStep(pos.BuildingStepRow.FindOrClone(targetProject, curData));
            targetPosition.SetClassification(pos.ClassificationRow.FindOrClone(targetProject, curData));
            targetPosition.SetUnit(pos.UnitRow.FindOrClone(targetProject, curData));
            targetPosition.SetProductGroup(pos.ProductGroup.FindOrClone(targetProject, curData));
            targetPosition.SetFlag(pos.FlagRow.FindOrClone(targetProject, curData));
            // The target's price list is replaced by copies of the source's price sets, each bound
            // to the target.
            targetPosition.PositionsPrices = new ObservableListSource<PriceSet>();
            foreach (PriceSet ps in pos.PositionsPrices)
            {
                targetPosition.PositionsPrices.Add(ps.Clone(targetPosition, curData));
            }
        }

        /// <summary>
        /// Deletes an element with its description links, image links, position links and
        /// variables, first through SQL and then from the project's collections. In a non-catalogue
        /// project it closes the gap in SortIndex.
        /// </summary>
        public static void Delete(this Element ele, QCCurrentData curData)
        {
            Project targetProject = ele.Project;
            // Catalogues skip the index repair and the gap closing below.
            if (targetProject.ProjectType != ProjectTypes.Catalogue)
            {
                FixElementSortInidices(targetProject, curData);
            }
            string sqlStmt;
            // Each dependent table is cleared by element and project ID before the element row
            // itself is deleted.
            sqlStmt = string.Format("DELETE FROM {0} WHERE Parent_ItemID='{1}' AND Parent_ProjectID='{2}'", "ItemHasDescriptions", ele.ElementID, ele.ProjectID);
            curData.ExecuteSQL(sqlStmt, null, null);
            sqlStmt = string.Format("DELETE FROM {0} WHERE Element_ElementID='{1}' AND Element_ProjectID='{2}'", "ElementHasImages", ele.ElementID, ele.ProjectID);
            curData.ExecuteSQL(sqlStmt, null, null);
            sqlStmt = string.Format("DELETE FROM {0} WHERE Element_ElementID='{1}' AND Element_ProjectID='{2}'", "ElementHasPositions", ele.ElementID, ele.ProjectID);
            curData.ExecuteSQL(sqlStmt, null, null);
            // Variables are selected by parent ID and ParentType 1 within the project.
            sqlStmt = string.Format("DELETE FROM {0} WHERE ProjectID='{2}' AND ParentID='{1}' AND ParentType={3}", "Variables", ele.ElementID, ele.ProjectID, 1);
            curData.ExecuteSQL(sqlStmt, null, null);

            // The in-memory lists are cleaned as well so the open project matches the database.
            targetProject.ElementPositions.RemoveRange(ele.ElementPositions);
            targetProject.ElementImages.RemoveRange(ele.ElementImages);
            targetProject.ItemDescriptions.RemoveRange(ele.ElementDescriptions);
            targetProject.Variables.RemoveRange(ele.GetVariables());
            targetProject.Elements.Remove(ele);
            sqlStmt = string.Format("DELETE FROM {0} WHERE ElementID='{1}' AND ProjectID='{2}'", "Elements", ele.ElementID, ele.ProjectID);
            curData.ExecuteSQL(sqlStmt, null, null);

            // Elements after the deleted one move up by one, both in memory and in the database.
            // Example: deleting index 3 of 5 turns 4 and 5 into 3 and 4.
            if (targetProject.ProjectType != ProjectTypes.Catalogue)
            {
                foreach (Element e in ele.Project.Elements.Where(e => e.SortIndex > ele.SortIndex))
                {
                    e.SortIndex--;
                }
                sqlStmt = string.Format("UPDATE Elements SET SortIndex=SortIndex-1 WHERE SortIndex > {0} AND ProjectID='{1}'", ele.SortIndex, ele.ProjectID);
                curData.ExecuteSQL(sqlStmt, null, null);
            }
        }

        /// <summary>
        /// An image is unused when none of the project, element, description, note or position
        /// image links refers to its ID.
        /// </summary>
        public static List<Image> GetUnusedImages(this Project prj)
        {
            return prj.Images.Where(i => prj.ProjectImages.Count(pi => pi.Image_ImageID == i.ImageID) == 0 &&
                                         prj.ElementImages.Count(pi => pi.Image_ImageID == i.ImageID) == 0 &&
                                         prj.DescriptionImages.Count(pi => pi.Image_ImageID == i.ImageID) == 0 &&
                                         prj.NoteImages.Count(pi => pi.Image_ImageID == i.ImageID) == 0 &&
                                            prj.PositionImages.Count(pi => pi.Image_ImageID == i.ImageID) == 0).ToList();
        }
        /// <summary>
        /// Removes unused images from the project and, when curData is given, from the database as
        /// well.
        /// </summary>
        public static void DeleteUnusedImages(this Project prj, QCCurrentData curData)
        {
            var imagesToDelete = prj.GetUnusedImages();

            prj.Images.RemoveRange(imagesToDelete);

            if (curData == null) return;
            curData.RemoveEntitiesFromDb(imagesToDelete);
        }
        /// <summary>
        /// A position is unused when no element link refers to it. Catalogues are skipped unless
        /// force is set.
        /// </summary>
        public static void DeleteUnusedPositions(this Project prj, QCCurrentData curData, bool force = false)
        {
            // if this is a catalogue, this function does not make sense!
            if (prj.ProjectType == ProjectTypes.Catalogue && (!force)) return;

            var positionsToDelete = new List<Position>();
            positionsToDelete = prj.Positions.Where(p => prj.ElementPositions.Count(ep => ep.Position_PositionID == p.PositionID) == 0).ToList();

            QuickCalc.Globals.TheInstance.SendOptionalTraceMsg("Deleting " + positionsToDelete.Count.ToString() + " unused Positions");

            var psDelete = new List<PriceSet>();
            // The price sets of the deleted positions go first, in memory and then in the
            // database, before the positions themselves.
            psDelete = prj.PriceSets.Where(ps => positionsToDelete.Contains(ps.Position)).ToList();
            prj.PriceSets.RemoveRange(psDelete);
            prj.Positions.RemoveRange(positionsToDelete);

            if (curData == null) return;
            curData.RemoveEntitiesFromDb(psDelete);
            curData.RemoveEntitiesFromDb(positionsToDelete);
        }
        /// <summary>
        /// Removes a classification and its descendants when they are empty, in memory only.
        /// Children are handled first, so a parent whose children have all gone can go too.
        /// Example: A over B over C, none holding positions, removes C, then B, then A.
        /// </summary>
        public static void RecursiveDeleteUnused(this PositionClassification posClass)
        {
            Project prj = posClass.Project;
            // The child list is copied so removals during recursion do not change the list being
            // walked.
            var subClasses = new List<PositionClassification>(prj.PositionClassifications.Where(p => p.Parent == posClass).ToList());
            for (int i = subClasses.Count - 1; i >= 0; i--) RecursiveDeleteUnused(subClasses[i]);
            // A classification survives if any child remains or any position uses it.
            if (prj.PositionClassifications.Count(p => p.Parent == posClass) == 0 && prj.GetPositionsInClassification(posClass).Count == 0)
                prj.PositionClassifications.Remove(posClass);

        }
        /// <summary>
        /// Empties all element data of a project in memory and then, with curData, through SQL in a
        /// fresh edit context.
        /// </summary>
        public static void DeleteAllElements(this Project prj, QCCurrentData curData)
        {
            // Only description links of elements are removed in memory; the SQL below uses
            // ParentType=1 for the same rows.
            prj.ItemDescriptions.RemoveRange(prj.ItemDescriptions.Where(d => d.ParentType == DescriptionParent.Element));
            prj.ElementImages.Clear();
            prj.ElementPositions.Clear();
            prj.Elements.Clear();
            if (curData == null) return;
            using (QCData context = curData.GetNewEditContext(true, false, false))
            {
                // Link tables are cleared before the Elements table.
                string sqlCommand = string.Format("DELETE FROM dbo.ElementHasPositions WHERE dbo.ElementHasPositions.ProjectID='{0}'", prj.ProjectID);
                context.ExecuteSQL(sqlCommand);
                sqlCommand = string.Format("DELETE FROM dbo.ItemHasDescriptions WHERE dbo.ItemHasDescriptions.ProjectID='{0}' and dbo.ItemHasDescriptions.ParentType=1", prj.ProjectID);
                context.ExecuteSQL(sqlCommand);
                sqlCommand = string.Format("DELETE FROM dbo.ElementHasImages WHERE dbo.ElementHasImages.ProjectID='{0}'", prj.ProjectID);
                context.ExecuteSQL(sqlCommand);
                sqlCommand = string.Format("DELETE FROM dbo.Elements WHERE dbo.Elements.ProjectID='{0}'", prj.ProjectID);
                context.ExecuteSQL(sqlCommand);
            }
        }
        /// <summary>
        /// Empties all position data of a project in memory and, with curData, through SQL. The SQL
        /// also deletes description links with ParentType=2, price sets and element-position links
        /// before the positions.
        /// </summary>
        public static void DeleteAllPositions(this Project prj, QCCurrentData curData)
        {
            prj.PriceSets.Clear();
            prj.ElementPositions.Clear();
            prj.Positions.Clear();
            if (curData == null) return;
            using (QCData context = curData.GetNewEditContext(true, false, false))
            {
                string sqlCommand = string.Format("DELETE FROM dbo.ElementHasPositions WHERE dbo.ElementHasPositions.ProjectID='{0}'", prj.ProjectID);
                context.ExecuteSQL(sqlCommand);
                sqlCommand = string.Format("DELETE FROM dbo.ItemHasDescriptions WHERE dbo.ItemHasDescriptions.ProjectID='{0}' and dbo.ItemHasDescriptions.ParentType=2", prj.ProjectID);
                context.ExecuteSQL(sqlCommand);
                sqlCommand = string.Format("DELETE FROM dbo.PriceSets WHERE dbo.PriceSets.ProjectID='{0}'", prj.ProjectID);
                context.ExecuteSQL(sqlCommand);
                sqlCommand = string.Format("DELETE FROM dbo.Positions WHERE dbo.Positions.ProjectID='{0}'", prj.ProjectID);
                context.ExecuteSQL(sqlCommand);
            }
        }
        /// <summary>
        /// Works on a data context rather than the loaded project: Find searches by the key pair of
        /// addition ID and project ID. A new addition uses the ID as its description and is only
        /// added to the context, so it persists when the context is saved. Blank IDs yield null.
        /// </summary>
        public static Addition FindOrInsertAddition(this QCData ctx, Guid projectID, string additionID)
        {
            if (String.IsNullOrWhiteSpace(additionID))
                return null;
            Addition result = ctx.Additions.Find(additionID, projectID);
            if (result == null)
            {
                result = new Addition()
                {
                    AdditionID = additionID,
                    Description = additionID
                };
                result.SetProject(ctx.Projects.Find(projectID));
                ctx.Additions.Add(result);
            }
            return result;
        }

        /// <summary>
        /// In-memory version: an exact ID match in the project is reused, otherwise a new addition
        /// is added to the project and stored; curData must be non-null here.
        /// </summary>
        public static Addition FindOrInsertAddition(this Project prj, string additionID, QCCurrentData curData)
        {
            if (String.IsNullOrWhiteSpace(additionID))
                return null;
            Addition result = prj.Additions.FirstOrDefault(a => a.AdditionID == additionID);
            if (result == null)
            {
                result = new Addition()
                {
                    AdditionID = additionID,
                    Description = additionID
                };

                result.SetProject(prj);
                prj.Additions.Add(result);
                curData.AddEntityToDb(result);
            }
            return result;
        }
        /// <summary>
        /// Load pulls all units into the context's Local view first, so units added but not yet
        /// saved are found too. Matching ignores case by comparing uppercased strings.
        /// </summary>
        public static Unit FindOrInsertUnit(this QCData ctx, Guid projectID, string unitString)
        {
            ctx.Units.Load();
            Unit result = ctx.Units.Local.Where(u => u.ProjectID == projectID && u.UnitString.ToUpper().Equals(unitString.ToUpper())).FirstOrDefault();
            if (result == null)
            {
                result = new Unit();
                result.SetProject(ctx.Projects.Find(projectID));
                result.UnitString = unitString;
                ctx.Units.Add(result);
            }
            return result;
        }
        /// <summary>
        /// Case-insensitive lookup in the loaded project; a new unit is added to the project and
        /// stored through curData.
        /// </summary>
        public static Unit FindOrInsertUnit(this Project prj, string unitString, QCCurrentData curData)
        {
            Unit result = prj.Units.Where(u => u.UnitString.ToUpper().Equals(unitString.ToUpper())).FirstOrDefault();
            if (result == null)
            {
                result = new Unit();
                result.SetProject(prj);
                result.UnitString = unitString;
                prj.Units.Add(result);
                curData.AddEntityToDb(result);
            }
            return result;
        }
        /// <summary>
        /// Matches a building step by its text, ignoring case; a new step gets the smallest
        /// positive integer ID not yet in use. Example: with IDs 1, 2 and 4 the new step gets 3.
        /// </summary>
        public static BuildingStep FindOrInsertBuildingStep(this Project prj, string stepString, QCCurrentData curData)
        {
            BuildingStep result = prj.BuildingSteps.Where(s => s.LongText.ToUpper().Equals(stepString.ToUpper())).FirstOrDefault();
            if (result == null)
            {
                result = new BuildingStep();
                int stepID = 1;
                while (prj.BuildingSteps.FirstOrDefault(s => s.BuildingStepID == stepID.ToString()) != null)
                {
                    stepID++;
                }
                result.BuildingStepID = stepID.ToString();
                result.SetProject(prj);
                result.LongText = stepString;
                prj.BuildingSteps.Add(result);
                curData.AddEntityToDb(result);
            }
            return result;
        }
        /// <summary>
        /// Looks a building step up by ID; a blank ID becomes "-". A missing step is created under
        /// the next free numeric ID, with the requested ID stored as its text.
        /// </summary>
        public static BuildingStep FindOrInsertBuildingStepByID(this QCData ctx, Guid projectID, string ID)
        {
            if (string.IsNullOrWhiteSpace(ID)) ID = "-";
            ctx.BuildingSteps.Load();
            BuildingStep result = ctx.BuildingSteps.Local
                .Where(s => s.ProjectID == projectID && s.BuildingStepID == ID).FirstOrDefault();
            if (result == null)
            {
                result = new BuildingStep();
                int stepID = 1;
                while (ctx.BuildingSteps.Find(stepID.ToString(), projectID) != null) stepID++;
                // Find checks the context and the database for each candidate number, so the
                // chosen ID is free in both.
                result.BuildingStepID = stepID.ToString();
                result.LongText = ID;
                result.SetProject(ctx.Projects.Find(projectID));
                ctx.BuildingSteps.Add(result);
            }
            return result;
        }
        /// <summary>
        /// Same as the ID variant, but matched by exact, case-sensitive text; a blank text becomes
        /// "-".
        /// </summary>
        public static BuildingStep FindOrInsertBuildingStep(this QCData ctx, Guid projectID, string stepString)
        {
            if (string.IsNullOrWhiteSpace(stepString)) stepString = "-";
            ctx.BuildingSteps.Load();
            BuildingStep result = ctx.BuildingSteps.Local
                .Where(s => s.ProjectID == projectID && s.LongText == stepString).FirstOrDefault();
            if (result == null)
            {
                result = new BuildingStep();
                int stepID = 1;
                while (ctx.BuildingSteps.Find(stepID.ToString(), projectID) != null) stepID++;
                result.BuildingStepID = stepID.ToString();
                result.LongText = stepString;
                result.SetProject(ctx.Projects.Find(projectID));
                ctx.BuildingSteps.Add(result);
            }
            return result;
        }
        /// <summary>
        /// Returns the element's links whose position has a total price of exactly zero.
        /// </summary>
        public static List<ElementHasPosition> GetNullPositions(this Element ele)
        {
            return ele.ElementPositions.Where(ep => ep.Position.PriceTotal == 0).ToList();
        }
        /// <summary>
        /// A position counts when any of its nine addition slots refers to the given addition.
        /// </summary>
        public static List<Position> GetPositionsContainingAddition(this Project prj, Addition add)
        {
            return prj.Positions.Where(p => p.Add1Row == add ||
                                        p.Add2Row == add ||
                                        p.Add3Row == add ||
                                        p.Add4Row == add ||
                                        p.Add5Row == add ||
                                        p.Add6Row == add ||
                                        p.AddOtherRow == add ||
                                        p.AddWageAvarageRow == add ||
                                        p.AddWagesRow == add).ToList();

        }
        public static List<Element> GetElementsInElementGroup(this Project prj, ElementGroup grp)
        {
            return prj.Elements.Where(e => e.GroupRow == grp).ToList();

        }
        public static List<Position> GetPositionsInBuildingStep(this Project prj, BuildingStep stp)
        {
            return prj.Positions.Where(p => p.BuildingStepRow == stp).ToList();
        }
        public static List<Position> GetPositionsInClassification(this Project prj, PositionClassification pClass)
        {
            return prj.Positions.Where(p => p.ClassificationRow == pClass).ToList();
        }
        /// <summary>
        /// LB group membership is the first two characters of the position number, compared
        /// exactly, without the uppercasing used when cloning.
        /// </summary>
        public static List<Position> GetPositionsInLBGroup(this Project prj, LBGroup lbg)
        {
            return prj.Positions.Where(p => p.PositionNumber.Substring(0,2) == lbg.LBGroupID).ToList();
        }
        /// <summary>
        /// The non-short-circuit | searches elements, positions and variables even after a hit.
        /// </summary>
        public static bool IsUnitUsed(this Project prj, Unit unit)
        {
            return prj.Elements.FirstOrDefault(e => e.UnitRow == unit) != null |
                     prj.Positions.FirstOrDefault(p => p.UnitRow == unit) != null |
                     prj.Variables.FirstOrDefault(v => v.UnitRow == unit) != null;
        }
        public static bool IsFlagUsed(this Project prj, Flag flag)
        {
            return prj.Elements.FirstOrDefault(e => e.FlagRow == flag) != null |
                     prj.Positions.FirstOrDefault(p => p.FlagRow == flag) != null;
        }
        /// <summary>
        /// A missing attribute yields an empty string rather than null.
        /// </summary>
        public static string GetProjectAttributeValue(this Project prj, string attributeName)
        {
            ProjectAttribute attrib = prj.ProjectAttributes.FirstOrDefault(a => a.Name == attributeName);
            if (attrib == null) return "";
            return attrib.Value;
        }
        /// <summary>
        /// Counts uses in the project, element and description image links only; note and position
        /// links are not counted here.
        /// </summary>
        public static int GetUsageCount(this Image img)
        {
            Project prj = img.Project;
            int count = 0;
            // A failure while counting one list, for example a link whose Image is null, drops
            // that whole list's count to zero instead of failing the call.
            try { count += prj.ProjectImages.Where(i => i.Image.ImageID == img.ImageID).Count(); }
            catch { }
            try { count += prj.ElementImages.Where(i => i.Image.ImageID == img.ImageID).Count(); }
            catch { }
            try { count += prj.DescriptionImages.Where(i => i.Image.ImageID == img.ImageID).Count(); }
            catch { }
            return count;
        }
        /// <summary>
        /// Collects the link objects from all five image link lists, in project, element,
        /// description, note, position order; here a link with a null Image throws.
        /// </summary>
        public static List<object> GetUsage(this Image img)
        {
            Project prj = img.Project;
            List<object> allUsage = new List<object>();
            allUsage.AddRange(prj.ProjectImages.Where(i => i.Image.ImageID == img.ImageID));
            allUsage.AddRange(prj.ElementImages.Where(i => i.Image.ImageID == img.ImageID));
            allUsage.AddRange(prj.DescriptionImages.Where(i => i.Image.ImageID == img.ImageID));
            allUsage.AddRange(prj.NoteImages.Where(i => i.Image.ImageID == img.ImageID));
            allUsage.AddRange(prj.PositionImages.Where(i => i.Image.ImageID == img.ImageID));
            return allUsage;
        }

        /// <summary>
        /// Returns the variables that every element has by name, taken from the first element's
        /// instances, as Intersect keeps items of its first sequence. Example: x, y, z and y, z, w
        /// give y and z. An empty input list returns null.
        /// </summary>
        public static List<Variable> GetSameElementVariablesByName(this List<Element> eleList)
        {
            List<Variable> vars = null;
            foreach (Element ele in eleList)
            {
                if (ele.GetVariables().Count != 0)
                {
                    if (vars == null) vars = ele.GetVariables();
                    else vars = vars.Intersect(ele.GetVariables(), new VariableNameEqualityComparer()).ToList();
                }
                else
                {
                    // One element without variables means no name can be common, so the result is
                    // empty and the loop stops.
                    vars = new List<Variable>();
                    break;
                }
            }
            return vars;
        }

        /// <summary>
        /// Imports one exported table into the project by row ID. New rows are always filled;
        /// existing rows are overwritten only with ImportOption.ExternalWins. Every row is then
        /// written through UpdateEntityInDb. Returns false for a file holding another table or for
        /// an unsupported table.
        /// </summary>
        public static bool ImportSingleTableFromXML(this Project targetPrj, QCImport_Export_Tables table, string fileName, ImportOption opt, QCCurrentData curData)
        {
            DataTable importDTable = new DataTable();
            // The reader prohibits DTDs and uses no resolver, so the file cannot pull in external
            // content.
            using (var reader = System.Xml.XmlReader.Create(fileName, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }))
            {
                importDTable.ReadXml(reader);
            }

            string databaseTable = Enum.GetName(typeof(QCImport_Export_Tables), table);
            // The table name read from the file must equal the enum name, which
            // ExportSingleTableToXML writes as the DataTable name.
            if (importDTable.TableName != databaseTable) return false;

            foreach (DataRow row in importDTable.Rows)
            {
                switch (table)
                {
                    case QCImport_Export_Tables.CheckListItems:
                        {
                            // The ID column is parsed as a Guid; a malformed value throws
                            // FormatException.
                            CheckListItem it = targetPrj.CheckListItems.FirstOrDefault(chk => chk.CheckListItemID == new Guid(row["CheckListItemID"].ToString()));
                            bool created = (it == null);
                            if (it == null)
                            {
                                it = new CheckListItem() { CheckListItemID = new Guid(row["CheckListItemID"].ToString()) };
                                it.SetProject(targetPrj);
                                targetPrj.CheckListItems.Add(it);
                            }
                            if (created || opt == ImportOption.ExternalWins)
                            {
                                it.CrossReference = row["CrossReference"].ToString();
                                it.Subject = (string)row["Subject"].ToString();
                                // The cast unboxes the cell, so Status must arrive as an Int32, as
                                // it does when the file carries the schema written on export.
                                it.Status = (CheckListStatus)((int)row["Status"]);
                                // The LB group and element group are looked up by ID in the target
                                // project; an unknown ID leaves the reference null.
                                it.SetLBGroup(targetPrj.LBGroups.FirstOrDefault(lb => lb.LBGroupID == row["LBGroupRow_LBGroupID"].ToString()));
                                it.SetElementGroup(targetPrj.ElementGroups.FirstOrDefault(eg => eg.ElementGroupID == row["ElementGroupRow_ElementGroupID"].ToString()));
                            }
                            curData.UpdateEntityInDb(it);
                        }
                        break;
                    case QCImport_Export_Tables.PositionClassifications:
                        {

                            Guid pcID = new Guid(row["PositionClassificationID"].ToString());
                            PositionClassification pc = targetPrj.PositionClassifications.FirstOrDefault(p => p.PositionClassificationID == pcID);
                            bool created = (pc == null);
                            if (pc == null)
                            {
                                pc = new PositionClassification() { PositionClassificationID = pcID };
                                pc.SetProject(targetPrj);
                                targetPrj.PositionClassifications.Add(pc);
                            }
                            if (created || opt == ImportOption.ExternalWins)
                            {
                                pc.LongText = (string)row["LongText"].ToString();
                                pc.ShortText = (string)row["ShortText"].ToString();
                                pc.SortString = (string)row["SortString"].ToString();
                            }
                            curData.UpdateEntityInDb(pc);
                        }
                        break;
                    default:
                        // Only the two tables above are supported; any other table returns false
                        // at its first row.
                        return false;
                }


            }

            return true;
        }

        /// <summary>
        /// Writes all rows of one table for the project to an XML file, with the schema inline so
        /// the import can restore the table name and column types. Returns false after logging on
        /// any error.
        /// </summary>
        public static bool ExportSingleTableToXML(this Project prj, QCImport_Export_Tables table, string fileName)
        {
            // open sql connection
            DbConnection conn = QuickCalc.Globals.TheInstance.GetNewDbConnection(QuickCalc.Globals.TheInstance.QCConnectionString);
            conn.Open();

            // which table to export?
            string databaseTable = Enum.GetName(typeof(QCImport_Export_Tables), table);

            string whereFilter = "";
            try
            {
                // sql query to get the DataTable
                DbCommand command = conn.CreateCommand();
                // The table name comes from the enum value; the extra filter is appended after the
                // project condition.
                command.CommandText = String.Format("SELECT * FROM dbo.{0} WHERE ProjectID='{1}' {2}", databaseTable, prj.ProjectID, whereFilter);
                DataTable sqlDataTable = new DataTable(databaseTable);
                // The data adapter is created from the same provider as the connection.
                DbDataAdapter adapter = DbProviderFactories.GetFactory(conn).CreateDataAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(sqlDataTable);
                
                // write datatable to xmlfile, this will be same as from database!
                sqlDataTable.WriteXml(fileName, XmlWriteMode.WriteSchema);
                conn.Close();
            } catch (Exception e)
            {
                QuickCalc.Globals.TheInstance.LogException(e, "Error exporting table");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a copy of vals in which each property whose name matches a column of the row
        /// takes that column's value; other properties keep their values and vals itself is not
        /// changed.
        /// </summary>
        private static System.Data.Entity.Infrastructure.DbPropertyValues DataRowToDbValues(DataRow row, System.Data.Entity.Infrastructure.DbPropertyValues vals)
        {
            System.Data.Entity.Infrastructure.DbPropertyValues result = vals.Clone();
            foreach (DataColumn col in row.Table.Columns)
            {
                if (result.PropertyNames.Contains(col.ColumnName)) result[col.ColumnName] = row[col];
            }
            return result;
        }


        /// <summary>
        /// Removes element-position links that lost their position or element, from the project
        /// list, from the element's own list where the element exists, and from the database.
        /// </summary>
        public static void RemoveCorruptElementPositions(this Project prj, QCCurrentData curData)
        {
            List<ElementHasPosition> toDelete = prj.ElementPositions.Where(ep => ep.Position == null || ep.Element == null).ToList();
            prj.ElementPositions.RemoveRange(toDelete);

            foreach (ElementHasPosition itemDescToDelete in toDelete)
            {
                if (itemDescToDelete.Element != null) itemDescToDelete.Element.ElementPositions.Remove(itemDescToDelete);
            }

            curData.RemoveEntitiesFromDb(toDelete, prj);

        }

        /// <summary>
        /// Two passes: first links without an image, then links without an element, each removed in
        /// memory and in the database.
        /// </summary>
        public static void RemoveCorruptElementImages(this Project prj, QCCurrentData curData)
        {
            List<ElementHasImage> toDelete = prj.ElementImages.Where(ep => ep.Image == null).ToList();
            prj.ElementImages.RemoveRange(toDelete);

            curData.RemoveEntitiesFromDb(toDelete);
            toDelete = prj.ElementImages.Where(ep => ep.Element == null).ToList();
            prj.ElementImages.RemoveRange(toDelete);

            curData.RemoveEntitiesFromDb(toDelete);
        }

        /// <summary>
        /// Adds the project's default price group, titled from the resources, when no group with
        /// its reserved ID exists; repeated calls add it only once.
        /// </summary>
        public static void CheckOrAddDefaultPriceGroup(this Project prj, QCCurrentData curData)
        {
            if (prj.PriceGroups.FirstOrDefault(p => p.PriceGroupID == Guid.Empty) == null)
            {
                PriceGroup grp = new PriceGroup() { Name = QuickCalc.Properties.Resources.Title_Default, PriceGroupID = Guid.Empty };
                grp.SetProject(prj);
                prj.PriceGroups.Add(grp);
                if (curData != null) curData.UpdateEntityInDb(grp, prj);
            }
        }
        /// <summary>
        /// Deletes the project's images that no element, project, description, note or position link
        /// refers to.
        /// </summary>
        public static void RemoveUnusedImagesSQL(this Project prj, QCCurrentData curData)
        {
            // Runs purely in the database, in a fresh edit context; the project's in-memory Images
            // list is left as it is.
            using (QCData context = curData.GetNewEditContext(true, false, false))
            {
                string sqlCommand = string.Format("DELETE FROM dbo.Images WHERE ProjectID='{0}'", prj.ProjectID);
                sqlCommand += string.Format(" AND ImageID NOT IN (SELECT Image_ImageID FROM ElementHasImages WHERE ProjectID='{0}')", prj.ProjectID);
                sqlCommand += string.Format(" AND ImageID NOT IN (SELECT Image_ImageID FROM ProjectHasImages WHERE ProjectID='{0}')", prj.ProjectID);
                sqlCommand += string.Format(" AND ImageID NOT IN (SELECT Image_ImageID FROM DescriptionHasImages WHERE ProjectID='{0}')", prj.ProjectID);
                sqlCommand += string.Format(" AND ImageID NOT IN (SELECT Image_ImageID FROM NoteHasImages WHERE ProjectID='{0}')", prj.ProjectID);
                sqlCommand += string.Format(" AND ImageID NOT IN (SELECT Image_ImageID FROM PositionHasImages WHERE ProjectID='{0}')", prj.ProjectID);
                context.ExecuteSQL(sqlCommand);
            }
        }
        /// <summary>
        /// Resets Value and ValueString in the database for the project's variables with ParentType
        /// 0; in-memory variables keep their values.
        /// </summary>
        public static void SetAllProjectVariablesToZero(this Project prj, QCCurrentData curData)
        {
            using (QCData context = curData.GetNewEditContext(true, false, false))
            {
                string sqlCommand = string.Format("UPDATE Variables SET Value=0, ValueString='' WHERE ProjectID='{0}' AND ParentType=0",
                    prj.ProjectID);
                context.ExecuteSQL(sqlCommand);
            }
        }

        /// <summary>
        /// Turns named placeholders into positional ones and formats them with VariablesFormatter.
        /// Example: "{Width:F2} x {Height}" becomes "{0:F2} x {1}" with the variables for width and
        /// height as arguments.
        /// </summary>
        public static string FormatWithVariables(this string formatWithNames, Dictionary<string, Variable> data)
        {
            int pos = 0;
            List<object> args = new List<object>();
            // The lookbehind and lookahead match the text inside the braces without consuming the
            // braces, so they stay in place around the new index.
            string result = Regex.Replace(formatWithNames, @"(?<={)[^}]+(?=})",
                                          m =>
                                          {
                                              string id = pos++.ToString();
                                              // The name is lowercased for the lookup, so
                                              // dictionary keys must be lowercase; a missing name
                                              // throws KeyNotFoundException. A repeated name gets
                                              // its own argument slot each time.
                                              var parts = m.Groups[0].Value.Split(':');
                                              args.Add(data[parts[0].ToLower()]);
                                              // Only a single colon keeps a format; with two or
                                              // more colons the whole format part is dropped.
                                              return parts.Length == 2 ? id + ":" + parts[1] : id;
                                          });
            return string.Format(new VariablesFormatter(), result, args.ToArray());
        }
        /// <summary>
        /// Builds a sortable name part: the year, then month and day as two digits each, then
        /// optionally the delimiter with hour and minute as two digits each; seconds are left out.
        /// </summary>
        public static string ToFileNameString(this DateTime dateTime, bool includeTime = true, string dateTimeDelimiter = "-")
        {
            string result = dateTime.Year.ToString() + dateTime.Month.ToString("D2") + dateTime.Day.ToString("D2");
            if (includeTime) result = result + dateTimeDelimiter + dateTime.Hour.ToString("D2") + dateTime.Minute.ToString("D2");
            return result;
        }
    }
}
