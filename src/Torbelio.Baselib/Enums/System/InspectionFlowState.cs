/*
 * Names the steps of one tray inspection run in declared order: uninitialized, initializing and
 * idle, then fixing the tray, moving it to the detection area, waiting for the signal, visiting
 * the first and following points, returning the tray, waiting for its removal, and completion.
 */
using Torbelio.Baselib.Enums.Core;

namespace Torbelio.Baselib.Enums.System
{
    /// <summary>
    /// Only values are declared here. Nothing enforces their order, unlike AxisState, which carries
    /// its own transition table.
    /// </summary>
    public class InspectionFlowState: BaseEnum
    {
        public InspectionFlowState(string code, string desc) : base(code, desc)
        {
        }
        
        /// <summary>
        /// Codes are string literals, so they do not follow field renames.
        /// </summary>
        public static readonly InspectionFlowState UnInitialized = new("UnInitialized", "δ��ʼ��״̬");
        public static readonly InspectionFlowState Initializing = new("Initializing", "��ʼ��״̬");
        public static readonly InspectionFlowState Idle = new("Idle", "����״̬");
        public static readonly InspectionFlowState FixedTray = new("FixedTray", "�̶�����");
        public static readonly InspectionFlowState MovingTrayToDetectionArea = new("MovingTrayToDetectionArea", "�ƶ����̵������");
        public static readonly InspectionFlowState WaitingForDetectionSignal = new("WaitingForDetectionSignal", "�ȴ�����ź�");
        public static readonly InspectionFlowState MovingToFirstPoint = new("MovingToFirstPoint","�ƶ�����һ����");
        public static readonly InspectionFlowState DetectingAtPoint = new("DetectingAtPoint", "�����");
        public static readonly InspectionFlowState MovingToNextPoint = new("MovingToNextPoint", "�Ƶ���һ����");
        public static readonly InspectionFlowState ReturnTrayToOriginalPosition = new("ReturnTrayToOriginalPosition", "����ԭ��λ��");
        public static readonly InspectionFlowState WaitingForTrayRemoval = new("WaitingForTrayRemoval", "�ȴ�����");
        public static readonly InspectionFlowState DetectionCompleted = new("DetectionCompleted", "������");

    }
}
