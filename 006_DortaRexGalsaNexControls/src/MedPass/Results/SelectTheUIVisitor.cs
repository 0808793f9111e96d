/*
 * Chooses and builds the UI panels for one admin result by overriding a Visit method per concrete
 * result type. Each Visit creates the panels, subscribes the height-change handler given to the
 * constructor, assigns the result to AdminResult and exposes the panels through the properties.
 * Most treatment results get an information panel and an input panel. Their nested charting
 * result, and for MedTreatmentResult the disposition result, is resolved by running a fresh
 * visitor on it and taking that visitor's InputPanel. Any property that a visit does not set stays
 * null. Nothing is reset, so each instance serves one result.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;

namespace DortaRex.GalsaNex.Controls.MedPass.Results
{
    public class SelectTheUIVisitor : BaseVisitor
    {

        /// <summary>
        /// Kept so every panel this visitor builds, and every nested visitor it creates, reports
        /// height changes to the same handler.
        /// </summary>
        private EventHandler _inputPanel_OptimalHeigthHasChanged;

        public SelectTheUIVisitor(EventHandler inputPanel_OptimalHeigthHasChanged)
        {
            
            this._inputPanel_OptimalHeigthHasChanged = inputPanel_OptimalHeigthHasChanged;

        }

        /// <summary>
        /// These are filled only by Visit. InformationPanel is set only by the treatment visits,
        /// and other types leave it null.
        /// </summary>
        public IPanelExtention InformationPanel { get; private set; }
        public IPanelExtention InputPanel { get; private set; }
        public IPanelExtention ChartingPanel { get; private set; }
        public string ChartingTitle { get; private set; }

        public IPanelExtention DispositionPanel { get; private set; }
        public string DispositionTitle { get; private set; }

        /// <summary>
        /// The null-conditional check returns early when either the result or its ChartingResult is
        /// null, leaving ChartingPanel and ChartingTitle null. The nested visitor chooses the panel
        /// by the charting result's own type. Its InputPanel is used here, so the charting panel
        /// gets the same height handler.
        /// </summary>
        private void LookForCharting(TreatmentAdminResult result)
        {
            if (result?.ChartingResult == null) return;


            var chartingResult = result.ChartingResult;
            var visitor = new SelectTheUIVisitor(_inputPanel_OptimalHeigthHasChanged);
            chartingResult.Accept(visitor);

            this.ChartingTitle = chartingResult.Title;
            this.ChartingPanel = visitor.InputPanel;
        }

        /// <summary>
        /// Uses the same nested-visitor approach as the charting lookup. The panel starts hidden
        /// unless the result has IsExceptionRequireDisposition set. For example, a value of false
        /// gives IsHiddenFromView = true.
        /// </summary>
        private void LookForDisposition(MedTreatmentResult result)
        {
            if (result?.DispositionResult == null) return;


            var dispositionResult = result.DispositionResult;
            var visitor = new SelectTheUIVisitor(_inputPanel_OptimalHeigthHasChanged);
            dispositionResult.Accept(visitor);

            this.DispositionTitle = dispositionResult.Title;
            this.DispositionPanel = visitor.InputPanel;
            this.DispositionPanel.IsHiddenFromView = !result.IsExceptionRequireDisposition;
        }

        /// <summary>
        /// This is the only visit that also resolves a disposition result. The handler is
        /// subscribed before AdminResult is assigned, so a height change raised during assignment
        /// would already reach it.
        /// </summary>
        public override void Visit(MedTreatmentResult result)
        {
            var informationPanel = new InformationPanel();
            var inputPanel = new InputPanelForOrders();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;
            informationPanel.AdminResult = result;
            inputPanel.AdminResult = result;

            this.InformationPanel = informationPanel;
            this.InputPanel = inputPanel;
            this.LookForCharting(result);
            this.LookForDisposition(result);
        }
        public override void Visit(PhysicalTreatmentResult result)
        {
            var informationPanel = new InformationPanel();
            var inputPanel = new InputPanelForOrders();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            informationPanel.AdminResult = result;
            inputPanel.AdminResult = result;
            
            this.InformationPanel = informationPanel;
            this.InputPanel = inputPanel;
            this.LookForCharting(result);
        }
        /// <summary>
        /// Tasks use task-specific panels. No height handler is subscribed here and no charting
        /// lookup is made.
        /// </summary>
        public override void Visit(TreatmentTaskResult result)
        {
            var informationPanel = new InformationPanelForTask();
            var inputPanel = new InputPanelForTasks();

            informationPanel.AdminResult = result;
            inputPanel.AdminResult = result;

            this.InformationPanel = informationPanel;
            this.InputPanel = inputPanel;
        }
        public override void Visit(VitalSignTreatmentResult result)
        {
            var informationPanel = new InformationPanel();
            var inputPanel = new InputPanelForOrders();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            informationPanel.AdminResult = result;
            inputPanel.AdminResult = result;

            this.InformationPanel = informationPanel;
            this.InputPanel = inputPanel;
            this.LookForCharting(result);
        }
        public override void Visit(ADLTreatmentResult result)
        {
            
            var informationPanel = new InformationPanel();
            var inputPanel = new InputPanelForOrders();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            informationPanel.AdminResult = result;
            inputPanel.AdminResult = result;

            this.InformationPanel = informationPanel;
            this.InputPanel = inputPanel;
            this.LookForCharting(result);
        }
        public override void Visit(LabTreatmentResult result)
        {
            var informationPanel = new InformationPanel();
            var inputPanel = new InputPanelForOrders();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            informationPanel.AdminResult = result;
            inputPanel.AdminResult = result;

            this.InformationPanel = informationPanel;
            this.InputPanel = inputPanel;
            this.LookForCharting(result);
        }

        public override void Visit(BehaviorTreatmentResult result)
        {
            var informationPanel = new InformationPanel();
            var inputPanel = new InputPanelForBehaviors();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            informationPanel.AdminResult = result;
            inputPanel.AdminResult = result;

            this.InformationPanel = informationPanel;
            this.InputPanel = inputPanel;
            this.LookForCharting(result);
        }

        /// <summary>
        /// Single-panel result types set only InputPanel, so InformationPanel and the charting and
        /// disposition properties stay null.
        /// </summary>
        public override void Visit(BowelMovementResult result)
        {
            var inputPanel = new BowelMovementPanel();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            inputPanel.AdminResult = result;

            this.InputPanel = inputPanel;
        }

        public override void Visit(ChartingNoteResult result)
        {
            var inputPanel = new ChartingNotePanel();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            inputPanel.AdminResult = result;

            this.InputPanel = inputPanel;
        }

        /// <summary>
        /// Only Intake and Output are handled. Any other IntakeOutputType leaves InputPanel unset,
        /// which is null on a new visitor.
        /// </summary>
        public override void Visit(IntakeOutputResult result)
        {
            switch (result.IntakeOutputType)
            {
                case Objects.Business.Enums.IntakeOutputType.Intake:
                    var intakePanel = new IntakePanelForIO();
                    intakePanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;
                    intakePanel.AdminResult = result;

                    this.InputPanel = intakePanel;
                    break;
                case Objects.Business.Enums.IntakeOutputType.Output:
                    var outputPanel = new OutputPanelForIO();
                    outputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;
                    outputPanel.AdminResult = result;

                    this.InputPanel = outputPanel;
                    break;
            }
        }

        /// <summary>
        /// Assigning AdminResult binds the panel's notes box to this result's Notes.
        /// </summary>
        public override void Visit(ReAssessmentResult result)
        {
            var inputPanel = new ReAssessmentPanel();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            inputPanel.AdminResult = result;

            this.InputPanel = inputPanel;
        }

        public override void Visit(WoundObservationResult result)
        {
            var inputPanel = new WoundObservationPanel();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            inputPanel.AdminResult = result;

            this.InputPanel = inputPanel;
        }

        public override void Visit(ResidentTaskResult result)
        {
            var inputPanel = new ResidentTaskPanel();
            inputPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            inputPanel.AdminResult = result;

            this.InputPanel = inputPanel;
        }

        /// <summary>
        /// When a nested visitor in LookForDisposition reaches this type, the panel built here
        /// becomes the parent's DispositionPanel.
        /// </summary>
        public override void Visit(MedDispositionResult result)
        {
            MedDispositionPanel controlPanel = new MedDispositionPanel();
            controlPanel.OptimalHeigthHasChanged += _inputPanel_OptimalHeigthHasChanged;

            controlPanel.AdminResult = result;

            this.InputPanel = controlPanel;
        }
    }
}
