/*
 * Registers this designer's menu commands with the modeling CommandSet infrastructure and
 * implements their status and click handlers. BaseCommandSet adds the command that shows the model
 * explorer and the command that validates the model. CommandSet calls the base method first and
 * then adds four commands: toggle the grid, export the diagram, flip connector text, and purge
 * unused code-generation items. Each DynamicStatusMenuCommand pairs a status handler, which sets
 * Visible and Enabled from the current selection, with a click handler that works on the current
 * doc view's diagram or store. Handlers that change the model do so inside a named transaction
 * that takes effect only when Commit is called.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Collections.Generic;
using Microsoft.VisualStudio.EnterpriseTools.Shell;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Utilities;
using Microsoft.VisualStudio.Modeling.Validation;

namespace EvtaTro.StateMachineDesigner.Designer
{
    /// <summary>
    /// Base CommandSet, provides menus that are common to both COM and VSIP CommandSet.
    /// </summary>
    internal abstract class BaseCommandSet : Microsoft.VisualStudio.Modeling.Utilities.CommandSet
    {
        /// <summary>
        /// Passes the service provider to the base class, which exposes it as ServiceProvider for
        /// the commands built below.
        /// </summary>
        public BaseCommandSet(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        /// <summary>
        /// The base commands are added before this class's commands, and the derived CommandSet
        /// appends its own after this method returns, so the list builds up from the base class
        /// outward.
        /// </summary>
        protected override void GetMenuCommands(IList commandList)
        {
            // Get the base embedded menus
            base.GetMenuCommands(commandList);

            // Add your menus here
            MenuCommand menuCommand = new CommandContextBoundMenuCommand(ServiceProvider, new EventHandler(OnMenuViewModelExplorer), new CommandID(GuidList.guidStateMachineLanguageCmdSet, (int)PackageCommandIdList.cmdIdViewExplorer), GuidList.guidEditorFactory);
            // This command is built with the editor factory GUID as its context, unlike the
            // DynamicStatusMenuCommand instances, which take a status handler instead.
            commandList.Add(menuCommand);
            // Validation reuses the shared ValidateModel command ID from CommonModelingCommands
            // rather than an ID from this package's command set.
            menuCommand = new DynamicStatusMenuCommand(new EventHandler(OnStatusValidate), new EventHandler(OnMenuValidate), CommonModelingCommands.ValidateModel);
            commandList.Add(menuCommand);
        }
        #region Command Event Handlers
        internal void OnMenuViewModelExplorer(object sender, EventArgs e)
        {
            // Show the appropriate model explorer window.
            StateMachineLanguageModelExplorer modelExplorerToolWindow = ModelExplorer;
            // ModelExplorer is null when there is no explorer tool window, or when the window is
            // not a StateMachineLanguageModelExplorer; the click then does nothing.
            if (modelExplorerToolWindow != null)
            {
                modelExplorerToolWindow.Show();
            }
        }

        /// <summary>
        /// StateMachineLanguage menu command status
        /// </summary>
        internal void OnStatusValidate(object sender, EventArgs e)
        {
            MenuCommand menuCommand = sender as MenuCommand;

            // The command is shown and enabled whatever is selected; OnMenuValidate checks for an
            // open document itself.
            menuCommand.Enabled = menuCommand.Visible = true;
        }
        /// <summary>
        /// StateMachineLanguage menu validate command
        /// </summary>
        internal void OnMenuValidate(object sender, EventArgs e)
        {
            // If the active document is not a StateMachineLanguageDocData, CurrentData is null and
            // validation is skipped.
            if (CurrentData != null && CurrentData.Store != null)
            {
                ValidationCategory category = ValidationCategory.Load;
                // The flags are OR-ed, so the single Validate call runs with both the Load and the
                // Menu categories.
                category |= ValidationCategory.Menu;
                // ValidationController is created on first use in the doc data, together with the
                // error list observer that receives the results.
                CurrentData.ValidationController.Validate(CurrentData.Store, category);
            }
        }

        #endregion
        #region Utility methods
        /// <summary>
        /// The current DocData.
        /// </summary>
        internal StateMachineLanguageDocData CurrentData
        {
            get
            {
                // The as cast yields null whenever the active document belongs to another editor.
                return MonitorSelection.CurrentDocument as StateMachineLanguageDocData;
            }
        }
        /// <summary>
        /// The current DocView.
        /// </summary>
        internal StateMachineLanguageDocView CurrentView
        {
            get
            {
                return CurrentDocView as StateMachineLanguageDocView;
            }
        }
        /// <summary>
        /// The com ModelExplorer, or null if it does not exist.
        /// </summary>
        internal StateMachineLanguageModelExplorer ModelExplorer
        {
            get
            {
                return ModelExplorerToolWindow as StateMachineLanguageModelExplorer;
            }
        }

        /// <summary>
        /// Gives the base class the concrete explorer type, which ModelExplorer then casts the tool
        /// window back to.
        /// </summary>
        protected override Type ModelExplorerType
        {
            get { return typeof(StateMachineLanguageModelExplorer); }
        }
        #endregion

}


    
    /// <summary>
    /// CommandSet 
    /// </summary>
    internal class CommandSet : BaseCommandSet
    {

    	
        public CommandSet(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        /// <summary>
        /// The base call comes first, so the explorer and validate commands stay registered
        /// alongside the four commands added here.
        /// </summary>
        protected override void GetMenuCommands(IList commandList)
        {
            // Get the base embedded menus
            base.GetMenuCommands(commandList);


            // Add your menus here
            MenuCommand menuCommand = new DynamicStatusMenuCommand(new EventHandler(OnDiagramSelectionMenuStatus), new EventHandler(OnShowHideGridMenuClick), new CommandID(GuidList.guidStateMachineLanguageCmdSet, (int)PackageCommandIdList.cmdIdShowHideGridCommand));
            commandList.Add(menuCommand);
            // Export shares the diagram-selection status handler with the grid toggle, so both
            // commands appear only when the diagram itself is selected.
            menuCommand = new DynamicStatusMenuCommand(new EventHandler(OnDiagramSelectionMenuStatus), new EventHandler(OnExportDiagramAsImageMenuClick), new CommandID(GuidList.guidStateMachineLanguageCmdSet, (int)PackageCommandIdList.cmdIdExportDiagramAsImageCommand));
            commandList.Add(menuCommand);
            // Flip text is shown only when at least one connector is in the selection.
            menuCommand = new DynamicStatusMenuCommand(new EventHandler(OnConnectorsSelectionMenuStatus), new EventHandler(OnFlipConnectorTextMenuClick), new CommandID(GuidList.guidStateMachineLanguageCmdSet, (int)PackageCommandIdList.cmdIdFlipConnectorTextCommand));
            commandList.Add(menuCommand);
            // Purge is shown only when exactly one code-generation shape is selected.
            menuCommand = new DynamicStatusMenuCommand(new EventHandler(OnCodeGenerationSelectionMenuStatus), new EventHandler(OnPurgeCodeGenerationMenuClick), new CommandID(GuidList.guidStateMachineLanguageCmdSet, (int)PackageCommandIdList.cmdIdPurgeCodeGenerationCommand));
            commandList.Add(menuCommand);
        }

        #region Command Event Handlers
        /// <summary>
        /// IsDiagramSelected comes from the base CommandSet; the null check skips senders that are
        /// not MenuCommands.
        /// </summary>
        internal void OnDiagramSelectionMenuStatus(object sender, EventArgs e)
        {
            MenuCommand menuCommand = sender as MenuCommand;
            if (null != menuCommand)
                menuCommand.Visible = menuCommand.Enabled = IsDiagramSelected();
        }

        internal void OnShowHideGridMenuClick(object sender, EventArgs e)
        {
            // Inverts the current diagram's ShowGrid flag on each click, so two clicks restore the
            // original setting.
            CurrentDocView.CurrentDiagram.ShowGrid = !CurrentDocView.CurrentDiagram.ShowGrid;
        }
        
        internal void OnExportDiagramAsImageMenuClick(object sender, EventArgs e)
        {
            // The metafile is written next to the model file, named after its full file name plus
            // ".emf"; for example, "Door.sm" becomes "Door.sm.emf". The array holds the diagram as
            // the only element to draw.
            CurrentDocView.CurrentDiagram.CreateMetafile(new object[] { CurrentDocView.CurrentDiagram }, CurrentDocView.DocData.FileName + ".emf");
        }

        
        internal void OnConnectorsSelectionMenuStatus(object sender, EventArgs e)
        {
            MenuCommand menuCommand = sender as MenuCommand;
            if (null != menuCommand)
            {
                // The command starts hidden and disabled. The first Connector found in the
                // selection turns it on, and break ends the scan there.
                menuCommand.Visible = menuCommand.Enabled = false;
                foreach (object selectedObject in CurrentSelection)
                {
                    if (null != (selectedObject as Connector))
                    {
                        menuCommand.Visible = menuCommand.Enabled = true;
                        break;
                    }
                }
            }
        }
        internal void OnFlipConnectorTextMenuClick(object sender, EventArgs e)
        {
            // Every selected connector is flipped inside one transaction, so the changes are
            // applied together when Commit is called.
            using (Transaction transaction = CurrentDocView.CurrentDiagram.TransactionManager.BeginTransaction("Flip Connector Text"))
            {
                foreach (object selectedObject in CurrentSelection)
                {
                    Connector connector = selectedObject as Connector;
                    if (null != connector)
                    {
                        foreach (ConnectorDecorator decorator in connector.Decorators)
                        {
                            // Each case swaps top and bottom while keeping the end (From, To or
                            // Middle). For example, TopFrom becomes BottomFrom. Positions not
                            // listed are left unchanged.
                            switch (decorator.Position)
                            {
                                case ConnectorDecoratorPosition.TopFrom: decorator.Position = ConnectorDecoratorPosition.BottomFrom; break;
                                case ConnectorDecoratorPosition.BottomFrom: decorator.Position = ConnectorDecoratorPosition.TopFrom; break;
                                case ConnectorDecoratorPosition.TopTo: decorator.Position = ConnectorDecoratorPosition.BottomTo; break;
                                case ConnectorDecoratorPosition.BottomTo: decorator.Position = ConnectorDecoratorPosition.TopTo; break;
                                case ConnectorDecoratorPosition.TopMiddle: decorator.Position = ConnectorDecoratorPosition.BottomMiddle; break;
                                case ConnectorDecoratorPosition.BottomMiddle: decorator.Position = ConnectorDecoratorPosition.TopMiddle; break;
                            }
                        }
                        // Ensure connector will be rerouted
                        connector.RipUp();
                    }
                }
                // If an exception occurs before this line, the using block disposes the
                // transaction without committing it, and none of the flips are kept.
                transaction.Commit();
            }
        }

        
        internal void OnCodeGenerationSelectionMenuStatus(object sender, EventArgs e)
        {
            MenuCommand menuCommand = sender as MenuCommand;
            if (null != menuCommand)
            {
                // Hidden by default; it is enabled only when the single selection is a Shape whose
                // ModelElement is a CodeGeneration.
                menuCommand.Visible = menuCommand.Enabled = false;
                if (IsSingleSelection())
                {
                    Shape shape = SingleSelection as Shape;
                    if (null != shape && null != (shape.ModelElement as EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration))
                    {
                        menuCommand.Visible = menuCommand.Enabled = true;
                    }
                }
            }
        }
        
        internal void OnPurgeCodeGenerationMenuClick(object sender, EventArgs e)
        {
            // The CodeGeneration is taken from the diagram's StateMachine, not from the selected
            // shape; the status handler only decides whether the command is offered.
            EvtaTro.StateMachineDesigner.DomainModel.CodeGeneration codeGenerationLoc = (CurrentDocView.CurrentDiagram.ModelElement as EvtaTro.StateMachineDesigner.DomainModel.StateMachine).CodeGeneration;
            using(Transaction transaction = codeGenerationLoc.Store.TransactionManager.BeginTransaction("Purge CodeGeneration"))
            {
                // Items are collected first and removed after all loops, so the Events, Conditions
                // and Statements collections are not changed while they are being enumerated.
                List<ModelElement> purgeListLoc = new List<ModelElement>();
                foreach(EvtaTro.StateMachineDesigner.DomainModel.Event eventLoc in codeGenerationLoc.Events)
                {
                    // An Event is purged only when no transition references it; Conditions follow
                    // the same test.
                    if(0 == eventLoc.Transitions.Count)
                        purgeListLoc.Add(eventLoc);
                }

                foreach (EvtaTro.StateMachineDesigner.DomainModel.Condition conditionLoc in codeGenerationLoc.Conditions)
                {
                    if (0 == conditionLoc.Transitions.Count)
                        purgeListLoc.Add(conditionLoc);
                }

                foreach (EvtaTro.StateMachineDesigner.DomainModel.Statement statementLoc in codeGenerationLoc.Statements)
                {
                    // A Statement is kept if it is referenced by a transition or by a state
                    // activity; it is purged only when both counts are zero.
                    if (0 == statementLoc.Transitions.Count && 0 == statementLoc.StateActivities.Count)
                        purgeListLoc.Add(statementLoc);
                }

                foreach (ModelElement purgeLoc in purgeListLoc)
                {
                    purgeLoc.Remove();
                }

                // All removals are committed as one transaction; if any Remove throws, nothing is
                // committed.
                transaction.Commit();

            }
        }

        #endregion
    }
}
