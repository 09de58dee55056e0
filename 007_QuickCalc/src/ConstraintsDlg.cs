/*
 * Shows a three-level tree of the current project, its element groups that contain elements, and
 * the building steps tied to each group through element positions or element descriptions. A
 * checked step means the project holds a constraint for that group and step pair. Every user check
 * change flows through NodeCheckedChanged or NodeMouseUp, cascades check states down to steps and
 * up to groups and root, then calls UpdateConstraints to write the difference to the database.
 * Code-driven check changes set _manualCheckChange so that their own check events do not start
 * another cascade.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;

using QCDatabase;
using QCDatabase.Entities;


namespace QuickCalc
{
    public partial class ConstraintsDlg : RadForm
    {
        /// <summary>
        /// True while code changes check states itself, so tvConstraints_NodeCheckedChanged and
        /// SetStepStates return at once; UpdateGroupState and SetStepStates both set it back to
        /// false when they finish.
        /// </summary>
        bool _manualCheckChange = false;

        private QCCurrentData _CurData;
        QuickCalcMainForm _QCForm;

        public ConstraintsDlg(QCCurrentData curData, QuickCalcMainForm qcForm = null)
        {
            InitializeComponent();
            FormExtenstions.LoadToolTips(this);

            _CurData = curData;
            _QCForm = qcForm;
        }

        /// <summary>
        /// The project's ConstraintsActive flag has to be on the checkbox before the tree is built,
        /// since the tree only reads constraints.
        /// </summary>
        private void ConstraintsDlg_Load(object sender, EventArgs e)
        {
            cbConstraintsActive.Checked = _CurData.CurrentProject.ConstraintsActive;
            InitializeTreeView();
        }

        #region TreeView initialization and updates

        /// <summary>
        /// Rebuilds all nodes from the project. Group nodes carry ElementGroupID and step nodes
        /// BuildingStepID in Tag, which UpdateConstraints and UpdateStepInAllGroups later use to
        /// find entities again.
        /// </summary>
        private void InitializeTreeView()
        {
            _manualCheckChange = true;

            tvConstraints.Nodes.Clear();

            RadTreeNode pNode = new RadTreeNode();
            pNode.Text = _CurData.CurrentProject.Name;

            // Look for any groups with elements in them
            foreach (ElementGroup grp in _CurData.CurrentProject.ElementGroups)
            {
                // Groups with no elements get no node, so no constraint of theirs can be changed
                // here.
                if (_CurData.CurrentProject.Elements.Count(el => el.GroupRow == grp) > 0)
                {
                    RadTreeNode groupNode = new RadTreeNode();
                    groupNode.Text = grp.ElementGroupID + " " + grp.Description;
                    groupNode.Tag = grp.ElementGroupID;

                    // look within the group for a building step where some positions / descriptions are linked to an element in this group
                    foreach (BuildingStep step in _CurData.CurrentProject.BuildingSteps)
                    {
                        // A step belongs under the group if any element position or any element
                        // description of that step refers to an element of this group.
                        if (_CurData.CurrentProject.ElementPositions.Count(p => p.Position.BuildingStepRow == step && p.Element.GroupRow == grp) > 0
                            || _CurData.CurrentProject.ItemDescriptions.Count(p => p.Description.BuildingStepRow == step && p.ParentType == DescriptionParent.Element && (p.Parent as Element).GroupRow == grp) > 0)
                        {
                            if (!groupNode.Nodes.Contains(step.BuildingStepID))
                            {
                                RadTreeNode stepNode = new RadTreeNode();
                                stepNode.Text = step.LongText;
                                stepNode.Name = step.ShortText;
                                stepNode.Tag = step.BuildingStepID;
                                // The initial check state is taken from existing constraints, so
                                // opening the dialog changes nothing in the database.
                                if (_CurData.CurrentProject.ProjectConstraints.Count(con => con.Step == step && con.Group == grp) > 0)
                                {
                                    stepNode.Checked = true;
                                }
                                else
                                {
                                    stepNode.Checked = false;
                                }
                                groupNode.Nodes.Add(stepNode);
                            }
                        }
                    }

                    UpdateGroupState(groupNode);
                    pNode.Nodes.Add(groupNode);
                    // This second call runs once the node sits under the project node, where Level
                    // is 1, so its own step nodes are the ones read.
                    UpdateGroupState(groupNode);
                }
            }
            tvConstraints.Nodes.Add(pNode);
            // The root's state is worked out from all step nodes of all groups.
            UpdateGroupState(pNode);
            tvConstraints.ExpandAll();
            _manualCheckChange = false;
        }

        /// <summary>
        /// Derives a tri-state from children: a group node (Level 1) looks at its step nodes, any
        /// other node at its grandchildren. Example: steps on, off gives Indeterminate; on, on
        /// gives On; no steps leaves both flags true and gives Off, because allUnChecked is tested
        /// first.
        /// </summary>
        private void UpdateGroupState(RadTreeNode groupNode)
        {
            _manualCheckChange = true;

            bool allChecked = true;
            bool allUnChecked = true;

            foreach (RadTreeNode node in groupNode.Nodes)
            {
                if (groupNode.Level == 1)
                {
                    if (node.Checked)
                    {
                        allUnChecked = false; 
                    }
                    else
                    {
                        allChecked = false;
                    }
                }
                else
                {
                    foreach (RadTreeNode subNode in node.Nodes)
                    {
                        if (subNode.Checked)
                        {
                            allUnChecked = false;
                        }
                        else
                        {
                            allChecked = false;
                        }
                    }
                }
            }

            if (allUnChecked)
            {
                groupNode.CheckState = Telerik.WinControls.Enumerations.ToggleState.Off;
            }
            else if (allChecked)
            {
                groupNode.CheckState = Telerik.WinControls.Enumerations.ToggleState.On;
            }
            else
            {
                groupNode.CheckState = Telerik.WinControls.Enumerations.ToggleState.Indeterminate;
            }

            _manualCheckChange = false;
        }

        // Update check state of steps when group node is checked
        private void SetStepStates(RadTreeNode groupNode, bool UpdateParent = true)
        {
            // Calls made while another cascade runs are ignored, so the root handler has to clear
            // the flag before calling here.
            if (_manualCheckChange)
            {
                return;
            }

            _manualCheckChange = true;
            // Clicking a partly checked group turns it fully on, so every step below it gets
            // checked rather than cleared.
            if (groupNode.CheckState == Telerik.WinControls.Enumerations.ToggleState.Indeterminate)
            {
                groupNode.CheckState = Telerik.WinControls.Enumerations.ToggleState.On;
            }
            foreach (RadTreeNode stepNode in groupNode.Nodes)
            {
                stepNode.Checked = groupNode.Checked;
            }
            // The root handler passes false, because it sets the root state itself and would
            // otherwise recompute it once per group.
            if (UpdateParent)
            {
                UpdateGroupState(groupNode.Parent);
            }
            _manualCheckChange = false;
        }

        /// <summary>
        /// Group clicks are handled here, not only in NodeCheckedChanged, so that SetStepStates and
        /// UpdateConstraints run on each mouse up.
        /// </summary>
        private void tvConstraints_NodeMouseUp(object sender, RadTreeViewMouseEventArgs e)
        {
            switch (e.Node.Level)
            {
                case 0:
                    break;

                case 1:
                    SetStepStates(e.Node);
                    UpdateConstraints();
                    break;

                case 2:

                    // Single left-click on an empty checkbox simply fires the NodeModified event, so it appears as if the step node is not checked
                    // Since one cannot check step nodes manually, but only by selecting a group, it follows that checking a step node requires a right click, which is not problematic in this case

                    e.Node.Checked = !e.Node.Checked;
                    // Labels the drop-down with the clicked step, whose Enable and Disable items
                    // act on the selected step node.
                    ddGroupCopyState.Text = e.Node.Text;
                    
                    break;

                default:
                    break;

            }
        }

        private void tvConstraints_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            if (_manualCheckChange)
            {
                return;
            }

            // The cascade depends on the level: root pushes to every group and step, a group to
            // its steps, a step recomputes group and root.
            switch (e.Node.Level)
            {
                case 0:

                    _manualCheckChange = true;
                    // project check state can only toggle between on and off
                    if (e.Node.CheckState == Telerik.WinControls.Enumerations.ToggleState.Indeterminate)
                    {
                        e.Node.CheckState = Telerik.WinControls.Enumerations.ToggleState.On;
                    }

                    foreach (RadTreeNode groupNode in e.Node.Nodes)
                    {
                        groupNode.Checked = e.Node.Checked;
                        // SetStepStates returns early while the flag is set, so it is cleared just
                        // for this call and set again before the next group assignment.
                        _manualCheckChange = false;
                        SetStepStates(groupNode, false);
                        _manualCheckChange = true;
                    }
                    _manualCheckChange = false;

                    break;

                case 1:
                    SetStepStates(e.Node);
                    break;

                case 2:
                    // Group first, then root, since the root reads all step nodes and must see the
                    // final step states.
                    UpdateGroupState(e.Node.Parent);
                    UpdateGroupState(e.Node.Parent.Parent);
                    break;

                default:
                    break;

            }

            // Every change not suppressed by the flag ends by bringing constraints in line with
            // the tree.
            UpdateConstraints();
        }

        /// <summary>
        /// Makes the project's constraints match the step nodes: a checked step of a group has a
        /// constraint for that pair, an unchecked one has none. Changes are written at once.
        /// </summary>
        private void UpdateConstraints()
        {
            Project prj = _CurData.CurrentProject;
            var added = new System.Collections.Generic.List<ProjectConstraint>();
            var removed = new System.Collections.Generic.List<ProjectConstraint>();

            foreach (RadTreeNode groupNode in tvConstraints.Nodes[0].Nodes)
            {
                // First expects the Tag written by InitializeTreeView to still match a group of
                // the project.
                ElementGroup grp = prj.ElementGroups.First(g => g.ElementGroupID == (string)groupNode.Tag);
                foreach (RadTreeNode stepNode in groupNode.Nodes)
                {
                    BuildingStep step = prj.BuildingSteps.First(s => s.BuildingStepID == (string)stepNode.Tag);
                    ProjectConstraint con = prj.ProjectConstraints.FirstOrDefault(c => c.Step == step && c.Group == grp);
                    // Only two of four cases act: checked without a constraint adds one, unchecked
                    // with one removes it; matching states leave things as they are.
                    if (stepNode.Checked && con == null)
                    {
                        con = new ProjectConstraint();
                        con.SetProject(prj);
                        con.SetElementGroup(grp);
                        con.SetBuildingStep(step);
                        added.Add(con);
                    }
                    else if (!stepNode.Checked && con != null)
                    {
                        removed.Add(con);
                    }
                }
            }

            // The project's list changes only when the database call reports success, so list and
            // database stay aligned; empty lists skip the call.
            if (added.Count > 0 && _CurData.AddEntitiesToDb(added))
                prj.ProjectConstraints.AddRange(added);
            if (removed.Count > 0 && _CurData.RemoveEntitiesFromDb(removed))
                prj.ProjectConstraints.RemoveRange(removed);
        }

        private void cbConstraintsActive_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // Only the project object changes here; nothing is written until OK.
            _CurData.CurrentProject.ConstraintsActive = cbConstraintsActive.Checked;
        }

        /// <summary>
        /// Constraint rows were already written by UpdateConstraints; this passes the project
        /// entity, which carries ConstraintsActive, and DialogResult OK then closes the dialog.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            // Save all changes to constraints when OK is hit
            _CurData.UpdateEntityInDb(_CurData.CurrentProject, _CurData.CurrentProject);
        }

        #endregion

        #region Context menu

        /// <summary>
        /// Sets every step node whose Tag equals the given BuildingStepID, in every group. Group,
        /// root and constraint updates rely on the tree's check events, as for a manual check.
        /// </summary>
        private void UpdateStepInAllGroups(string tag, bool checkMe)
        {
            foreach (RadTreeNode groupNode in tvConstraints.Nodes[0].Nodes)
            {
                foreach (RadTreeNode node in groupNode.Nodes)
                {
                    if ((node.Tag).ToString().Equals(tag))
                    {
                        node.Checked = checkMe;
                    }
                }
            }
        }

        private void miEnable_Click(object sender, EventArgs e)
        {
            // Only a step node can be copied; with the project or a group selected nothing
            // happens.
            if (tvConstraints.SelectedNode == null || tvConstraints.SelectedNode.Level != 2)
            {
                return;
            }

            UpdateStepInAllGroups(tvConstraints.SelectedNode.Tag.ToString(), true);

        }

        private void miDisable_Click(object sender, EventArgs e)
        {
            // Same guard as miEnable_Click: only a selected step node is cleared across groups.
            if (tvConstraints.SelectedNode == null || tvConstraints.SelectedNode.Level != 2)
            {
                return;
            }

            UpdateStepInAllGroups(tvConstraints.SelectedNode.Tag.ToString(), false);
        }

        #endregion

        #region Unused functionality

        private void rbBuildingStep_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            
        }

        private void rbLBGroup_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container is only released when disposing managed resources and when
            // it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }


}
