    /*
     * Gives barcode, human-readable, data-source, font, image and wizard property pages their
     * per-class behaviour as static functions that take the object as self. Most of them return a
     * message map, forward to other helpers or answer with a fixed value. Wizard page controls are
     * built by constructing into a raw block of fixed size, and the block is unwound if the
     * constructor throws. Small utilities cover checked memory copy, Base64 character decoding,
     * unsigned comparison, array allocation and BSTR copying. Static fields hold shared state: a
     * flag raised during the modal wizard, print quantities pushed into the first serialization
     * form, and registered window message IDs.
     */
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Microsoft.VisualC;
    using Microsoft.VisualC.StlClr;
    
    
    internal partial class Module1
    {
        /// <summary>
        /// pnj is raised by NewFormatWizard_DoModal around its modal call. qqn is set whenever
        /// SetPrintQuantity stores a copies or serial-count value.
        /// </summary>
        internal static bool pnj, qqn;
        /// <summary>
        /// qql holds the copies value and qqm the serial count stored by SetPrintQuantity.
        /// SetPrintQuantityValues applies each only when it is at least 1, so the default 0 leaves
        /// the form's properties as they were.
        /// </summary>
        internal static int qql, qqm;
        /// <summary>
        /// Each receives the ID that RegisterWindowMessageW returns for the matching string field,
        /// written by one of the InitRegisteredMessage methods; until that method runs the field
        /// stays 0.
        /// </summary>
        internal static uint qcv, qhd, qka, qlv, qnn;
        /// <summary>
        /// Source strings for the registered messages: qbk feeds qcv, qgj feeds qhd, qjh feeds qka,
        /// qlj feeds qlv and qmw feeds qnn.
        /// </summary>
        internal static unsafe char* qbk, qgj, qjh, qlj, qmw;
        
        /// <summary>
        /// Message-map accessor that never reads self; the map comes from a parameterless function,
        /// and every other GetMessageMap function in this class has the same shape.
        /// </summary>
        internal static unsafe global::AFX_MSGMAP* BC2DPharmacodePage_GetMessageMap(global::BC2DPharmacodePage* self)
        {
            return ahav();
        }
        
        /// <summary>
        /// Enable handler: wParam and lParam are ignored, ahbl is called with true, and its bool
        /// result becomes the LRESULT, 1 for true and 0 for false.
        /// </summary>
        internal static unsafe long BC2DPharmacodePage_OnEnableMessage(global::BC2DPharmacodePage* self, ulong wParam, long lParam)
        {
            return ahbl(self, true) ? 1 : 0;
        }
        
        /// <summary>
        /// Mirrors the enable handler but passes false to ahbl, with the same 1 or 0 mapping of its
        /// result.
        /// </summary>
        internal static unsafe long BC2DPharmacodePage_OnDisableMessage(global::BC2DPharmacodePage* self, ulong wParam, long lParam)
        {
            return ahbl(self, false) ? 1 : 0;
        }
        
        /// <summary>
        /// Passes true to anxj on the ModifyPropertyPage base and reports the message as handled
        /// with 1, whatever the parameters hold.
        /// </summary>
        internal static unsafe long BC2DPharmacodePage_OnModifiedMessage(global::BC2DPharmacodePage* self, ulong wParam, long lParam)
        {
            anxj(((global::ModifyPropertyPage*)(self)), true);
            return 1;
        }

        /// <summary>
        /// Bounds-checked copy in the style of memmove_s. It returns 0 on success, 22 (EINVAL) for
        /// a null pointer and 34 (ERANGE) when the destination is too small, setting errno to the
        /// same code and calling the invalid-parameter handler first. Example: destination size 8
        /// and source size 16 gives 34 and copies nothing.
        /// </summary>
        internal static unsafe int CopyMemoryChecked(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
        {
            // A zero-length copy succeeds before any pointer is checked, so null pointers are
            // accepted when nothing is to be copied.
            if ((_SourceSize == 0))
            {
                return 0;
            }
            if ((_Destination == null))
            {
                *(_errno()) = 22;
                _invalid_parameter_noinfo();
                return 22;
            }
            if ((_Source == null))
            {
                *(_errno()) = 22;
                _invalid_parameter_noinfo();
                return 22;
            }
            // Tested after both null checks, so a null pointer reports 22 even when the sizes also
            // disagree.
            if ((_DestinationSize < _SourceSize))
            {
                *(_errno()) = 34;
                _invalid_parameter_noinfo();
                return 34;
            }
            // memmove rather than memcpy, so overlapping source and destination ranges are still
            // copied correctly.
            memmove(_Destination, _Source, _SourceSize);
            return 0;
        }
        
        internal static unsafe global::AFX_MSGMAP* HRBC412Page_GetMessageMap(global::HRBC412Page* self)
        {
            return ahbq();
        }
        
        /// <summary>
        /// Reports 1 without looking at the page; each IsAvailable function in this class answers
        /// the same way.
        /// </summary>
        internal static unsafe int HRBC412Page_IsAvailable(global::HRBC412Page* self)
        {
            return 1;
        }
        
        internal static unsafe global::AFX_MSGMAP* BCDotcodePage_GetMessageMap(global::BCDotcodePage* self)
        {
            return ahcf();
        }
        
        internal static unsafe global::AFX_MSGMAP* BCGridMatrixPage_GetMessageMap(global::BCGridMatrixPage* self)
        {
            return ahdh();
        }
        
        internal static unsafe global::AFX_MSGMAP* BCCodablockFPage_GetMessageMap(global::BCCodablockFPage* self)
        {
            return ahdt();
        }
        
        internal static unsafe global::AFX_MSGMAP* BCPosiCodePage_GetMessageMap(global::BCPosiCodePage* self)
        {
            return ahel();
        }
        
        internal static unsafe global::AFX_MSGMAP* BCCode93iPage_GetMessageMap(global::BCCode93iPage* self)
        {
            return ahfg();
        }
        
        internal static unsafe global::AFX_MSGMAP* BCHanXinCodePage_GetMessageMap(global::BCHanXinCodePage* self)
        {
            return ahfw();
        }
        
        /// <summary>
        /// ahhd runs on the page before the SPropertyPage base activation, and the base's result is
        /// passed back unchanged.
        /// </summary>
        internal static unsafe int BCPage_Activate(global::BCPage* self)
        {
            ahhd(self);
            return anus(((global::SPropertyPage*)(self)));
        }
        
        /// <summary>
        /// The BCPage getters below return 0 and its setters store nothing, so a caller that reads
        /// back a value it has just set still gets 0.
        /// </summary>
        internal static unsafe int BCPage_GetState1(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe int BCPage_GetState2(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe void BCPage_SetState1(global::BCPage* self, int state)
        {
        }
        
        internal static unsafe int BCPage_GetState3(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe int BCPage_GetState4(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe void BCPage_SetHeight(global::BCPage* self, int height)
        {
        }
        
        /// <summary>
        /// Neither output location is written, so callers that read them afterwards must initialise
        /// them before the call.
        /// </summary>
        internal static unsafe void BCPage_GetSupplemental(global::BCPage* self, int* supplementalDigit, int* supplementalStyle)
        {
        }
        
        internal static unsafe int BCPage_GetState5(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe void BCPage_SetSupplemental(global::BCPage* self, int supplementalDigit, int supplementalStyle)
        {
        }
        
        internal static unsafe int BCPage_GetState6(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe int BCPage_GetTypeIndex(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe void BCPage_SetTypeIndex(global::BCPage* self, int typeIndex)
        {
        }
        
        internal static unsafe void BCPage_Refresh(global::BCPage* self)
        {
        }
        
        /// <summary>
        /// Writes 0 to both outputs without a null check, so both pointers must refer to writable
        /// ints.
        /// </summary>
        internal static unsafe void BCPage_GetStartStopChars(global::BCPage* self, int* startChar, int* stopChar)
        {
            *(startChar) = 0;
            *(stopChar) = 0;
        }
        
        internal static unsafe int BCPage_GetState7(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe void BCPage_SetStartStopChars(global::BCPage* self, int startChar, int stopChar)
        {
        }
        
        internal static unsafe int BCPage_GetState8(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe int BCPage_GetState9(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe void BCPage_SetState2(global::BCPage* self, int state)
        {
        }
        
        internal static unsafe void BCPage_SetValue(global::BCPage* self, int bVal)
        {
        }
        
        internal static unsafe int BCPage_GetState10(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe int BCPage_GetState11(global::BCPage* self)
        {
            return 0;
        }
        
        internal static unsafe void BCPage_SetState3(global::BCPage* self, int state)
        {
        }
        
        internal static unsafe void BCPage_SetValueMap(global::BCPage* self, global::SValueMap* pValueMap)
        {
        }
        
        internal static unsafe int BCPage_GetState12(global::BCPage* self)
        {
            return 0;
        }
        
        /// <summary>
        /// Exchanges nothing, so controls and page members are not synchronised through this page;
        /// HRUPCPage_DoDataExchange ends up in this same empty body.
        /// </summary>
        internal static unsafe void HRPage_DoDataExchange(global::HRPage* self, global::CDataExchange* pDX)
        {
        }
        
        /// <summary>
        /// HRPage getters return 0 and its setters ignore their argument, so no state set through
        /// them can be read back.
        /// </summary>
        internal static unsafe int HRPage_GetState1(global::HRPage* self)
        {
            return 0;
        }
        
        internal static unsafe int HRPage_GetState2(global::HRPage* self)
        {
            return 0;
        }
        
        internal static unsafe void HRPage_SetState1(global::HRPage* self, int state)
        {
        }
        
        internal static unsafe int HRPage_GetState3(global::HRPage* self)
        {
            return 0;
        }
        
        internal static unsafe int HRPage_GetState4(global::HRPage* self)
        {
            return 0;
        }
        
        internal static unsafe void HRPage_SetState2(global::HRPage* self, int state)
        {
        }
        
        internal static unsafe void HRPage_SetState3(global::HRPage* self, int state)
        {
        }
        
        internal static unsafe int HRPage_GetState5(global::HRPage* self)
        {
            return 0;
        }
        
        internal static unsafe void HRPage_SetState4(global::HRPage* self, int state)
        {
        }
        
        internal static unsafe void HRPage_Refresh(global::HRPage* self)
        {
        }
        
        internal static unsafe int BCUPCPage_IsAvailable(global::BCUPCPage* self)
        {
            return 1;
        }
        
        internal static unsafe int BCUPCAPage_IsAvailable(global::BCUPCAPage* self)
        {
            return 1;
        }
        
        /// <summary>
        /// Delegates to the HRPage version, which is empty, so UPC human-readable pages transfer no
        /// data either.
        /// </summary>
        internal static unsafe void HRUPCPage_DoDataExchange(global::HRUPCPage* self, global::CDataExchange* pDX)
        {
            HRPage_DoDataExchange(((global::HRPage*)(self)), pDX);
        }
        
        internal static unsafe void HRUPCPage_ForwardToBase(global::HRUPCPage* self)
        {
            aopj(((global::CPropertyPage*)(self)));
        }
        
        /// <summary>
        /// The four option enablers ignore their argument and change no control.
        /// </summary>
        internal static unsafe void HRUPCPage_EnableOption1(global::HRUPCPage* self, int enable)
        {
        }
        
        internal static unsafe void HRUPCPage_EnableOption2(global::HRUPCPage* self, int enable)
        {
        }
        
        internal static unsafe void HRUPCPage_EnableOption3(global::HRUPCPage* self, int enable)
        {
        }
        
        internal static unsafe void HRUPCPage_EnableOption4(global::HRUPCPage* self, int enable)
        {
        }
        
        internal static unsafe global::AFX_MSGMAP* BC4StatePostalPage_GetMessageMap(global::BC4StatePostalPage* self)
        {
            return ahlg();
        }
        
        /// <summary>
        /// Looks up the child window with ID 6248 and sets its enabled state to the opposite of
        /// ahhe's answer: when ahhe returns true the control receives 0, otherwise 1. A missing
        /// control is skipped without error.
        /// </summary>
        internal static unsafe void BC4StatePostalPage_UpdateControlState(global::BC4StatePostalPage* self)
        {
            global::CWnd* control = anpk(((global::CWnd*)(self)), 6248);
            if ((control != null))
            {
                int enable = (ahhe(((global::BCPage*)(self))) ? 0 : 1);
                anzr(control, enable);
            }
        }
        
        internal static unsafe int BC4StatePostalPage_IsAvailable(global::BC4StatePostalPage* self)
        {
            return 1;
        }
        
        internal static unsafe void BC4StatePostalPage_Refresh(global::BC4StatePostalPage* self)
        {
        }
        
        internal static unsafe global::AFX_MSGMAP* BCPostalPage_GetMessageMap(global::BCPostalPage* self)
        {
            return ahlx();
        }
        
        internal static unsafe int BCPostalPage_IsAvailable(global::BCPostalPage* self)
        {
            return 1;
        }
        
        internal static unsafe global::AFX_MSGMAP* BCCode25Page_GetMessageMap(global::BCCode25Page* self)
        {
            return ahml();
        }
        
        internal static unsafe int BCCode25Page_IsAvailable(global::BCCode25Page* self)
        {
            return 1;
        }
        
        /// <summary>
        /// Reports false for every page, marshalled as a single byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool BCCode25Page_GetFlag(global::BCCode25Page* self)
        {
            return false;
        }
        
        internal static unsafe global::AFX_MSGMAP* HRCode25Page_GetMessageMap(global::HRCode25Page* self)
        {
            return ahna();
        }
        
        internal static unsafe int HRCode25Page_IsAvailable(global::HRCode25Page* self)
        {
            return 1;
        }
        
        internal static unsafe global::AFX_MSGMAP* BCCode39Page_GetMessageMap(global::BCCode39Page* self)
        {
            return ahnp();
        }
        
        internal static unsafe int BCCode39Page_IsAvailable(global::BCCode39Page* self)
        {
            return 1;
        }
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool BCCode39Page_GetFlag(global::BCCode39Page* self)
        {
            return false;
        }
        
        internal static unsafe global::AFX_MSGMAP* HRCode39Page_GetMessageMap(global::HRCode39Page* self)
        {
            return ahoe();
        }
        
        internal static unsafe int HRCode39Page_IsAvailable(global::HRCode39Page* self)
        {
            return 1;
        }
        
        /// <summary>
        /// Comparator for two 32-bit values read as unsigned. It returns 1 when the first is larger
        /// and -1 otherwise, including when both are equal. Example: a first value of -1
        /// (0xFFFFFFFF) against 1 gives 1, because the unsigned view puts 0xFFFFFFFF above 1.
        /// </summary>
        internal static unsafe int CompareUnsigned(void* arg1, void* arg2)
        {
            int result = 1;
            if ((((uint)(*(((int*)(arg1))))) <= ((uint)(*(((int*)(arg2)))))))
            {
                result = -result;
            }
            return result;
        }
        
        /// <summary>
        /// Reports one label for every page, whatever page number is passed.
        /// </summary>
        internal static unsafe uint ExportPreviewLabelExecuter_GetLabelCount(global::ExportPreviewLabelExecuter* self, uint nPageNumber)
        {
            return 1;
        }
        
        internal static unsafe void StdJm_Destroy(std.jm* self)
        {
            ahqb(self);
        }
        
        /// <summary>
        /// VariantInit marks the variant as empty without releasing any earlier content, so it
        /// suits fresh memory; returning self lets the call be chained like a constructor.
        /// </summary>
        internal static unsafe global::_variant_t* InitVariant(global::_variant_t* self)
        {
            VariantInit(((global::tagVARIANT*)(self)));
            return self;
        }
        
        /// <summary>
        /// Maps one Base64 alphabet character to its 6-bit value, or -1 when the character is
        /// outside the alphabet, which includes the '=' padding. Unsigned subtraction folds each
        /// range test into one comparison: a code below the range start wraps to a huge value and
        /// fails the &lt;= test.
        /// </summary>
        internal static int Base64CharValue(uint ch)
        {
            // 'A' to 'Z' (65 to 90) give 0 to 25; for example 'C' (67) gives 2.
            uint offset = (unchecked((ch - 65)));
            if ((offset <= 25))
            {
                return ((int)(offset));
            }
            // 'a' to 'z' (97 to 122) give 26 to 51 by subtracting 71; for example 'a' (97) gives
            // 26.
            if ((unchecked((ch - 97)) <= 25))
            {
                return ((int)((ch - 71)));
            }
            // '0' to '9' (48 to 57) give 52 to 61 by adding 4; for example '0' (48) gives 52.
            if ((unchecked((ch - 48)) <= 9))
            {
                return ((int)((ch + 4)));
            }
            // '+' (43) gives 62 and '/' (47) gives 63; the URL-safe '-' and '_' fall through to
            // -1.
            if ((ch == 43))
            {
                return 62;
            }
            int value;
            if ((ch != 47))
                value = -1;
            else
                value = 63;
            return value;
        }
        
        /// <summary>
        /// Strict greater-than on the unsigned view of two 32-bit values, returning 1 or 0, so
        /// equal values give 0. Example: -1 against 1 gives 1.
        /// </summary>
        internal static unsafe int IsGreaterUnsigned(void* arg1, void* arg2)
        {
            return ((((uint)(*(((int*)(arg1))))) > ((uint)(*(((int*)(arg2)))))) ? 1 : 0);
        }
        
        /// <summary>
        /// The 1-based label number is returned unchanged for either render side.
        /// </summary>
        internal static unsafe uint ReprintExecuter_MapLabelNumber(global::ReprintExecuter* self, uint nLabelNumber1Based, global::RenderSide renderSide)
        {
            return nLabelNumber1Based;
        }
        
        /// <summary>
        /// Both reprint flags answer true for every executer.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool ReprintExecuter_GetFlag1(global::ReprintExecuter* self)
        {
            return true;
        }
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool ReprintExecuter_GetFlag2(global::ReprintExecuter* self)
        {
            return true;
        }
        
        /// <summary>
        /// The aaz, abb and abd destroyers all reinterpret self as abd and pass it to ahuh, so the
        /// three share one cleanup path.
        /// </summary>
        internal static unsafe void StdAaz_Destroy(std.aaz* self)
        {
            ahuh(((std.abd*)(self)));
        }
        
        internal static unsafe void StdAbb_Destroy(std.abb* self)
        {
            ahuh(((std.abd*)(self)));
        }
        
        internal static unsafe void StdAbd_Destroy(std.abd* self)
        {
            ahuh(self);
        }
        
        /// <summary>
        /// Reads the pointer stored at p. When it is non-zero, the slot is cleared before anjn
        /// receives the old address, so the slot no longer refers to it during the release, and a
        /// second call finds 0 and does nothing.
        /// </summary>
        internal static unsafe void FreeAndClear(sbyte** p)
        {
            ulong address = ((ulong)(*(((long*)(p)))));
            if ((address != 0))
            {
                *(((long*)(p))) = 0;
                anjn(address);
            }
        }
        
        /// <summary>
        /// When non-zero, the stored address, not self, goes to ahuh; unlike FreeAndClear, the slot
        /// keeps its value afterwards.
        /// </summary>
        internal static unsafe void StdAbf_Destroy(std.abf* self)
        {
            ulong address = ((ulong)(*(((long*)(self)))));
            if ((address != 0))
            {
                ahuh(address);
            }
        }
        
        internal static unsafe uint* AllocateUIntArray(std.abe* self, ulong _Count)
        {
            if ((_Count > 4611686018427387903))
            {
                xfy();
            }
            ulong byteCount = (_Count * 4);
            void* memory;
            if ((byteCount >= 4096))
            {
                memory = xfz(byteCount);
            }
            else
            {
                if ((byteCount != 0))
                    memory = @new(byteCount);
                else
                    memory = null;
            }
            return ((uint*)(memory));
        }
        
        internal static unsafe void StdAbh_Destroy(std.abh* self)
        {
        }
        
        /// <summary>
        /// Copies the BSTR held by the CComBSTR, and a null string gives null. Otherwise
        /// SysStringByteLen gives the byte length without the terminator, and SysAllocStringByteLen
        /// allocates a new BSTR holding those bytes, so embedded nulls survive. The caller owns the
        /// new string and releases it with SysFreeString.
        /// </summary>
        internal static unsafe char* CopyBstr(ATL.CComBSTR* self)
        {
            ulong bstr = ((ulong)(*(((long*)(self)))));
            if (bstr == 0)
            {
                return null;
            }
            if ((bstr != 0))
            {
                uint length = SysStringByteLen(bstr);
                return SysAllocStringByteLen(((sbyte*)(*(((long*)(self))))), length);
            }
            return SysAllocStringByteLen(null, 0);
        }
        
        internal static unsafe global::AFX_MSGMAP* NewFormatWizard_GetMessageMap(global::NewFormatWizard* self)
        {
            return ahwi();
        }
        
        internal static unsafe void NewFormatWizard_DoDataExchange(global::NewFormatWizard* self, global::CDataExchange* pDX)
        {
        }
        
        /// <summary>
        /// pnj is raised for the duration of the modal loop that anlg runs and lowered when anlg
        /// returns, so code reached while the wizard is on screen can test it; the dialog result is
        /// passed back unchanged.
        /// </summary>
        internal static unsafe long NewFormatWizard_DoModal(global::NewFormatWizard* self)
        {
            pnj = true;
            long result = anlg(((global::CDialog*)(self)));
            pnj = false;
            return result;
        }
        
        internal static unsafe void NewFormatWizard_Forward1(global::NewFormatWizard* self)
        {
            atfy(((global::SWizardEx*)(self)));
        }
        
        internal static unsafe void NewFormatWizard_Forward2(global::NewFormatWizard* self)
        {
            atfx(((global::SWizardEx*)(self)));
        }
        
        /// <summary>
        /// The data pointer is ignored.
        /// </summary>
        internal static unsafe void NfwPageBackgroundTemplate_SetData(global::NfwPageBackgroundTemplate* self, global::NewFormatData* pData)
        {
        }
        
        /// <summary>
        /// Copy factory: allocates a raw 155648-byte block and copy-constructs into it from self
        /// through ahxt. A null block skips construction and yields null. constructed is set only
        /// after ahxt returns, so the finally block passes the block to ___CxxCallUnwindDelDtor
        /// with xgb only when ahxt threw, and the exception still propagates.
        /// </summary>
        internal static unsafe global::SWizardExPageControl* NfwPageControlPageSetupCard_Clone(global::NfwPageControlPageSetupCard* self)
        {
            global::NfwPageControlPageSetupCard* page = ((global::NfwPageControlPageSetupCard*)(@new(155648)));
            bool constructed = false;
            global::NfwPageControlPageSetupCard* copy;
            try
            {
                if ((page != null))
                    copy = ahxt(page, self);
                else
                    copy = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    ___CxxCallUnwindDelDtor(&xgb, page);
                }
            }
            return ((global::SWizardExPageControl*)(copy));
        }
        
        /// <summary>
        /// Default-constructing factory with the same block size and unwind handling as the copy
        /// factory, but ahxt receives only the new block.
        /// </summary>
        internal static unsafe global::CObject* NfwPageControlPageSetupCard_CreateObject()
        {
            global::NfwPageControlPageSetupCard* page = ((global::NfwPageControlPageSetupCard*)(@new(155648)));
            bool constructed = false;
            global::NfwPageControlPageSetupCard* created;
            try
            {
                if ((page != null))
                    created = ahxt(page);
                else
                    created = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    ___CxxCallUnwindDelDtor(&xgb, page);
                }
            }
            return ((global::CObject*)(created));
        }
        
        /// <summary>
        /// All four page-control types return athr's result as their runtime class.
        /// </summary>
        internal static unsafe global::CRuntimeClass* NfwPageControlPageSetupCard_GetRuntimeClass()
        {
            return athr();
        }
        
        /// <summary>
        /// Returns 1 while curStepID is below 6, so steps up to 5 report a following step and step
        /// 6 reports none; pPage and dwUserData are ignored.
        /// </summary>
        internal static unsafe int NfwPageControlPageSetupCard_HasNextStep(global::NfwPageControlPageSetupCard* self, int curStepID, global::SWizardExPage* pPage, ulong dwUserData)
        {
            return ((curStepID < 6) ? 1 : 0);
        }
        
        internal static unsafe void NfwPageControlPageSetupCard_SetOptions(global::NfwPageControlPageSetupCard* self, char* pOptions)
        {
        }
        
        /// <summary>
        /// Same construction and unwind pattern as the card page, with a 129784-byte block and ahye
        /// as constructor.
        /// </summary>
        internal static unsafe global::CObject* NfwPageControlPageSetupCD_CreateObject()
        {
            global::NfwPageControlPageSetupCD* page = ((global::NfwPageControlPageSetupCD*)(@new(129784)));
            bool constructed = false;
            global::NfwPageControlPageSetupCD* created;
            try
            {
                if ((page != null))
                    created = ahye(page);
                else
                    created = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    ___CxxCallUnwindDelDtor(&xgb, page);
                }
            }
            return ((global::CObject*)(created));
        }
        
        internal static unsafe global::CRuntimeClass* NfwPageControlPageSetupCD_GetRuntimeClass()
        {
            return athr();
        }
        
        /// <summary>
        /// Steps below 5 report a following step, so step 5 is the last one here.
        /// </summary>
        internal static unsafe int NfwPageControlPageSetupCD_HasNextStep(global::NfwPageControlPageSetupCD* self, int curStepID, global::SWizardExPage* pPage, ulong dwUserData)
        {
            return ((curStepID < 5) ? 1 : 0);
        }
        
        internal static unsafe void NfwPageControlPageSetupCD_SetOptions(global::NfwPageControlPageSetupCD* self, char* pOptions)
        {
        }
        
        /// <summary>
        /// Copy variant: ahye receives self as the source, with the same unwind handling if it
        /// throws.
        /// </summary>
        internal static unsafe global::SWizardExPageControl* NfwPageControlPageSetupCD_Clone(global::NfwPageControlPageSetupCD* self)
        {
            global::NfwPageControlPageSetupCD* page = ((global::NfwPageControlPageSetupCD*)(@new(129784)));
            bool constructed = false;
            global::NfwPageControlPageSetupCD* copy;
            try
            {
                if ((page != null))
                    copy = ahye(page, self);
                else
                    copy = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    ___CxxCallUnwindDelDtor(&xgb, page);
                }
            }
            return ((global::SWizardExPageControl*)(copy));
        }
        
        /// <summary>
        /// Same construction and unwind pattern with a 278528-byte block constructed by ahyq.
        /// </summary>
        internal static unsafe global::CObject* NfwPageControlPageSetupLaser_CreateObject()
        {
            global::NfwPageControlPageSetupLaser* page = ((global::NfwPageControlPageSetupLaser*)(@new(278528)));
            bool constructed = false;
            global::NfwPageControlPageSetupLaser* created;
            try
            {
                if ((page != null))
                    created = ahyq(page);
                else
                    created = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    ___CxxCallUnwindDelDtor(&xgb, page);
                }
            }
            return ((global::CObject*)(created));
        }
        
        internal static unsafe global::CRuntimeClass* NfwPageControlPageSetupLaser_GetRuntimeClass()
        {
            return athr();
        }
        
        /// <summary>
        /// Always advances at least once. ahyx gives the step after the current one, and the loop
        /// keeps advancing while ahyy rejects the result, so rejected steps are skipped. Example:
        /// from step 2, if ahyx yields 3 and ahyy rejects 3, ahyx is called again with 3 and the
        /// first accepted step is returned. dwUserData goes to both calls.
        /// </summary>
        internal static unsafe int NfwPageControlPageSetupLaser_GetNextStep(global::NfwPageControlPageSetupLaser* self, int curStepID, ulong* dwUserData)
        {
            int step = curStepID;
            do
            {
                step = ahyx(self, step, dwUserData);
            }
            while ((ahyy(self, step, dwUserData) == false));
            return step;
        }
        
        internal static unsafe void NfwPageControlPageSetupLaser_SetOptions(global::NfwPageControlPageSetupLaser* self, char* pOptions)
        {
        }
        
        /// <summary>
        /// Copy variant: ahyq receives self as the source within the same guarded construction.
        /// </summary>
        internal static unsafe global::SWizardExPageControl* NfwPageControlPageSetupLaser_Clone(global::NfwPageControlPageSetupLaser* self)
        {
            global::NfwPageControlPageSetupLaser* page = ((global::NfwPageControlPageSetupLaser*)(@new(278528)));
            bool constructed = false;
            global::NfwPageControlPageSetupLaser* copy;
            try
            {
                if ((page != null))
                    copy = ahyq(page, self);
                else
                    copy = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    ___CxxCallUnwindDelDtor(&xgb, page);
                }
            }
            return ((global::SWizardExPageControl*)(copy));
        }
        
        /// <summary>
        /// Copy factory with a 281368-byte block and ahzf as copy constructor, unwinding the block
        /// if ahzf throws.
        /// </summary>
        internal static unsafe global::SWizardExPageControl* NfwPageControlPageSetupRoll_Clone(global::NfwPageControlPageSetupRoll* self)
        {
            global::NfwPageControlPageSetupRoll* page = ((global::NfwPageControlPageSetupRoll*)(@new(281368)));
            bool constructed = false;
            global::NfwPageControlPageSetupRoll* copy;
            try
            {
                if ((page != null))
                    copy = ahzf(page, self);
                else
                    copy = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    ___CxxCallUnwindDelDtor(&xgb, page);
                }
            }
            return ((global::SWizardExPageControl*)(copy));
        }
        
        /// <summary>
        /// Default-constructing counterpart of the roll Clone, using the same block size and unwind
        /// handling.
        /// </summary>
        internal static unsafe global::CObject* NfwPageControlPageSetupRoll_CreateObject()
        {
            global::NfwPageControlPageSetupRoll* page = ((global::NfwPageControlPageSetupRoll*)(@new(281368)));
            bool constructed = false;
            global::NfwPageControlPageSetupRoll* created;
            try
            {
                if ((page != null))
                    created = ahzf(page);
                else
                    created = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    ___CxxCallUnwindDelDtor(&xgb, page);
                }
            }
            return ((global::CObject*)(created));
        }
        
        internal static unsafe global::CRuntimeClass* NfwPageControlPageSetupRoll_GetRuntimeClass()
        {
            return athr();
        }
        
        /// <summary>
        /// Steps below 12 report a following step, giving the roll setup the longest sequence of
        /// the four page controls.
        /// </summary>
        internal static unsafe int NfwPageControlPageSetupRoll_HasNextStep(global::NfwPageControlPageSetupRoll* self, int curStepID, global::SWizardExPage* pPage, ulong dwUserData)
        {
            return ((curStepID < 12) ? 1 : 0);
        }
        
        internal static unsafe void NfwPageControlPageSetupRoll_SetOptions(global::NfwPageControlPageSetupRoll* self, char* pOptions)
        {
        }
        
        internal static unsafe global::AFX_MSGMAP* DfWizardPageSelectGlobalDataField_GetMessageMap(global::DfWizardPageSelectGlobalDataField* self)
        {
            return ahzo();
        }
        
        internal static unsafe global::AFX_MSGMAP* RFIDPage_GetMessageMap(global::RFIDPage* self)
        {
            return aiam();
        }
        
        internal static unsafe void AtlAbn_Destroy(global::ATL.abn* self)
        {
            anjs(((global::ATL.cn*)(self)));
        }
        
        /// <summary>
        /// Returns where the file-name part starts in the path, counted in UTF-16 characters, or -1
        /// when there is no file name. PathFindFileNameW returns a pointer into the same buffer, so
        /// half the byte distance is the index. Example: for "C:\dir\a.txt" the name starts 14
        /// bytes in, giving 7.
        /// </summary>
        internal static unsafe int GetFileNameOffset(global::ATL.abn* self)
        {
            char* fileName;
            char* path = anjt(((global::ATL.eu*)(self)));
            fileName = PathFindFileNameW(path);
            // When the returned pointer is at the terminating null, as for an empty path, there is
            // no name and -1 is reported.
            if ((*(((ushort*)(fileName))) == 0))
            {
                return -1;
            }
            return ((int)((unchecked(((long)(fileName)) - ((long)(path))) >> 1)));
        }
        
        internal static unsafe global::AFX_MSGMAP* PrinterTemplatePrintSystemOptionsPage_GetMessageMap(global::PrinterTemplatePrintSystemOptionsPage* self)
        {
            return aicb();
        }
        
        /// <summary>
        /// Placement-delete overload whose body is empty: nothing is released, since placement
        /// construction uses memory the caller supplied.
        /// </summary>
        internal static unsafe void delete(void* pointer, void* place, v.__clr_placement_new_t tag)
        {
        }
        
        /// <summary>
        /// Queues aicy through _atexit_m so that it runs when the module shuts down.
        /// </summary>
        internal static unsafe void RegisterAtExit()
        {
            _atexit_m(&aicy);
        }
        
        /// <summary>
        /// RegisterWindowMessageW gives the same ID to every caller that registers the same string
        /// in the session, so windows that share the string agree on the message; a result of 0
        /// means registration failed.
        /// </summary>
        internal static unsafe void InitRegisteredMessage1()
        {
            qcv = RegisterWindowMessageW(qbk);
        }
        
        internal static unsafe void InitRegisteredMessage2()
        {
            qhd = RegisterWindowMessageW(qgj);
        }
        
        internal static unsafe global::AFX_MSGMAP* BTSymbolButton_GetMessageMap(global::BTSymbolButton* self)
        {
            return aiee();
        }
        
        /// <summary>
        /// The SBitmapButton base handles the click first, and aiem runs afterwards.
        /// </summary>
        internal static unsafe void BTSymbolButton_OnMouseClick(global::BTSymbolButton* self, uint nFlags, global::CPoint point)
        {
            atko(((global::SBitmapButton*)(self)), nFlags, point);
            aiem(self);
        }
        
        /// <summary>
        /// anxq runs for every key, but aiem only for the space bar (32), matching the aiem call
        /// that a mouse click makes.
        /// </summary>
        internal static unsafe void BTSymbolButton_OnKey(global::BTSymbolButton* self, uint nChar, uint nRepCnt, uint nFlags)
        {
            anxq(((global::CWnd*)(self)));
            if ((nChar == 32))
            {
                aiem(self);
            }
        }
        
        internal static unsafe void InitRegisteredMessage3()
        {
            qka = RegisterWindowMessageW(qjh);
        }
        
        /// <summary>
        /// Reads the first 8 bytes of self as a GCHandle value and returns its target cast to
        /// SymbolForm. A zero value cannot be converted to a GCHandle and throws
        /// InvalidOperationException, so the slot must hold an allocated handle; a target of
        /// another type fails the cast.
        /// </summary>
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static unsafe global::Seagull.Text.Symbols.SymbolForm SymbolFormHandle_GetTarget(aca* self)
        {
            System.IntPtr handleValue = ((System.IntPtr)(*(((long*)(self)))));
            System.Runtime.InteropServices.GCHandle handle = ((System.Runtime.InteropServices.GCHandle)(handleValue));
            return ((global::Seagull.Text.Symbols.SymbolForm)(handle.Target));
        }
        
        internal static unsafe void InitRegisteredMessage4()
        {
            qlv = RegisterWindowMessageW(qlj);
        }
        
        internal static unsafe void InitRegisteredMessage5()
        {
            qnn = RegisterWindowMessageW(qmw);
        }
        
        internal static unsafe global::AFX_MSGMAP* NumericRangeCheckingTransformDialog_GetMessageMap(global::NumericRangeCheckingTransformDialog* self)
        {
            return aigy();
        }
        
        /// <summary>
        /// aihf receives 0 before the SDialog base close runs through amsh.
        /// </summary>
        internal static unsafe void NumericRangeCheckingTransformDialog_Close(global::NumericRangeCheckingTransformDialog* self)
        {
            aihf(self, 0);
            amsh(((global::SDialog*)(self)));
        }
        
        /// <summary>
        /// Shows message messageID with the dialog as parent and string resource objectID,
        /// converted by anjt, as its argument; the remaining fifteen argument slots are 0. When
        /// SeagullMessage returns 3564, anwq is called on the dialog and 2 is returned, and any
        /// other reply returns 3.
        /// </summary>
        internal static unsafe int NumericRangeCheckingTransformDialog_ShowMessage(global::NumericRangeCheckingTransformDialog* self, int messageID, int objectID)
        {
            if ((SeagullMessage(((uint)(messageID)), ((global::CWnd*)(self)), anjt(((global::ATL.eu*)(GetString(((uint)(objectID)))))), 0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L) == 3564))
            {
                        anwq(((global::CWnd*)(self)));
                        return 2;
            }
            return 3;
        }

        /// <summary>
        /// Stores a copies value (type 0) or a serial count (type 1), then pushes the stored values
        /// into the first serialization form. The type is tested as unsigned, so a negative type
        /// wraps past 2 and is ignored, as is any value below 1. Type 2 stores nothing but still
        /// pushes. Example: type 1 with value 5 sets qqm to 5 and raises qqn, and SerialCount
        /// becomes 5 when a form exists.
        /// </summary>
        internal static unsafe void SetPrintQuantity(global::HWND__* parent, int type, int newValue)
        {
            if (((((uint)(type)) <= 2) && (newValue >= 1)))
            {
                global::BarTender.Managed.Serialization.SerializationForm form = global::BarTender.Managed.Serialization.SerializationForm.FirstSerializationForm;
                if ((type != 2))
                {
                    if ((type == 0))
                    {
                        qql = newValue;
                    }
                    else
                        qqm = newValue;
                    qqn = true;
                }
                // Without a form nothing is pushed, and the stored values stay in qql and qqm.
                if ((form != null))
                {
                    SetPrintQuantityValues(form);
                }
            }
        }

        /// <summary>
        /// Each property is written only when its stored value is at least 1. form is dereferenced
        /// without a check, so callers must pass a non-null form.
        /// </summary>
        internal static void SetPrintQuantityValues(global::BarTender.Managed.Serialization.SerializationForm form)
        {
            if (qql >= 1)
                form.Copies = qql;
            if (qqm >= 1)
                form.SerialCount = qqm;
        }

        internal static unsafe void delete(void* pointer, void* place, h.__clr_placement_new_t tag)
        {
        }
        
        internal static unsafe global::AFX_MSGMAP* FormatOptionsGeneralPage_GetMessageMap(global::FormatOptionsGeneralPage* self)
        {
            return aikg();
        }
        
        internal static unsafe global::AFX_MSGMAP* FormatOptionsViewPage_GetMessageMap(global::FormatOptionsViewPage* self)
        {
            return aile();
        }

        /// <summary>
        /// Looks the page up by name with aimr. On a match, aimx selects it with forceTabPageSelect
        /// passed on and true is returned; no match changes nothing and returns false.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool PropertyPageFolderContent_Base_SelectPageByName(global::PropertyPageFolderContent_Base* self, global::ATL.cn* name, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool forceTabPageSelect)
        {
            global::Lib_PropertyPageNavigator.PropertyPageItem* item = aimr(self, name);
            if ((item != null))
            {
                aimx(self, item, forceTabPageSelect);
                return true;
            }
            return false;
        }
        
        internal static unsafe void PropertyPageFolderContent_Base_Refresh1(global::PropertyPageFolderContent_Base* self)
        {
        }
        
        internal static unsafe void PropertyPageFolderContent_Base_Refresh2(global::PropertyPageFolderContent_Base* self)
        {
        }
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool PropertyPageFolderContent_Base_GetFlag(global::PropertyPageFolderContent_Base* self)
        {
            return false;
        }
        
        /// <summary>
        /// Both SelectItem overrides ignore the item, and the Refresh overrides do nothing.
        /// </summary>
        internal static unsafe void PropertyPageFolderContent_LabelDesign_SelectItem(global::PropertyPageFolderContent_LabelDesign* self, global::Lib_PropertyPageNavigator.PropertyPageItem* pItem)
        {
        }
        
        internal static unsafe void PropertyPageFolderContent_LabelDesign_Refresh(global::PropertyPageFolderContent_LabelDesign* self)
        {
        }
        
        internal static unsafe void PropertyPageFolderContent_PromptDesign_SelectItem(global::PropertyPageFolderContent_PromptDesign* self, global::Lib_PropertyPageNavigator.PropertyPageItem* pItem)
        {
        }
        
        internal static unsafe void PropertyPageFolderContent_PromptDesign_Refresh(global::PropertyPageFolderContent_PromptDesign* self)
        {
        }
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool PropertyPageFolderContent_PromptDesign_GetFlag(global::PropertyPageFolderContent_PromptDesign* self)
        {
            return true;
        }
        
        /// <summary>
        /// Same contract as CopyMemoryChecked: 0, 22 or 34 with errno set to match, and a zero size
        /// succeeds even with null pointers.
        /// </summary>
        internal static unsafe int CopyMemoryCheckedAlt(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
        {
            if ((_SourceSize == 0))
            {
                return 0;
            }
            if ((_Destination == null))
            {
                *(_errno()) = 22;
                _invalid_parameter_noinfo();
                return 22;
            }
            if ((_Source == null))
            {
                *(_errno()) = 22;
                _invalid_parameter_noinfo();
                return 22;
            }
            if ((_DestinationSize < _SourceSize))
            {
                *(_errno()) = 34;
                _invalid_parameter_noinfo();
                return 34;
            }
            memmove(_Destination, _Source, _SourceSize);
            return 0;
        }
        
        internal static unsafe global::AFX_MSGMAP* DataSourceDataTypePage_GetMessageMap(global::DataSourceDataTypePage* self)
        {
            return aium();
        }
        
        internal static unsafe void MfcAce_Destroy(global::Microsoft.VisualC.MFC.ace* self)
        {
            anpq(((global::CWnd*)(self)));
        }
        
        /// <summary>
        /// Leaves pObjectData untouched and reports false.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool DataSourceDataTypePage_UpdateObjectData(global::DataSourceDataTypePage* self, global::ObjectData* pObjectData)
        {
            return false;
        }
        
        internal static unsafe void DataSourceDataTypePage_DoDataExchange(global::DataSourceDataTypePage* self, global::CDataExchange* pDX)
        {
        }
        
        /// <summary>
        /// aivd runs before the SPropertyPage base activation, whose result is returned.
        /// </summary>
        internal static unsafe int DataSourceDataTypePage_Activate(global::DataSourceDataTypePage* self)
        {
            aivd(self);
            return aoph(((global::SPropertyPage*)(self)));
        }
        
        /// <summary>
        /// nId is ignored, so every command routed here runs aivc.
        /// </summary>
        internal static unsafe void DataSourceDataTypePage_OnCommand(global::DataSourceDataTypePage* self, ulong nId)
        {
            aivc(self);
        }
        
        /// <summary>
        /// Reads the first 8 bytes of self as a GCHandle and returns its target as the page's
        /// delegate proxy type. The slot must hold a handle from DelegateProxyHandle_Allocate that
        /// has not been freed, because a zero value cannot be converted.
        /// </summary>
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static unsafe global::DataSourceDataTypePage.delegate_proxy_type DelegateProxyHandle_GetTarget(uf* self)
        {
            System.IntPtr handleValue = ((System.IntPtr)(*(((long*)(self)))));
            System.Runtime.InteropServices.GCHandle handle = ((System.Runtime.InteropServices.GCHandle)(handleValue));
            return ((global::DataSourceDataTypePage.delegate_proxy_type)(handle.Target));
        }
        
        /// <summary>
        /// Behaves exactly like DelegateProxyHandle_GetTarget, with the same requirement that the
        /// slot hold a live handle.
        /// </summary>
        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static unsafe global::DataSourceDataTypePage.delegate_proxy_type DelegateProxyHandle_GetTargetAlt(uf* self)
        {
            System.IntPtr handleValue = ((System.IntPtr)(*(((long*)(self)))));
            System.Runtime.InteropServices.GCHandle handle = ((System.Runtime.InteropServices.GCHandle)(handleValue));
            return ((global::DataSourceDataTypePage.delegate_proxy_type)(handle.Target));
        }
        
        /// <summary>
        /// Replaces the target of the handle stored in the slot while the handle value itself stays
        /// the same. Every reader of the slot therefore sees the new delegate, even though Target
        /// is assigned through a local copy of the struct.
        /// </summary>
        [global::System.Security.SecurityCriticalAttribute()]
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        internal static unsafe uf* DelegateProxyHandle_SetTarget(uf* self, global::DataSourceDataTypePage.delegate_proxy_type t)
        {
            System.IntPtr handleValue = ((System.IntPtr)(*(((long*)(self)))));
            System.Runtime.InteropServices.GCHandle handle = ((System.Runtime.InteropServices.GCHandle)(handleValue));
            handle.Target = t;
            return self;
        }
        
        /// <summary>
        /// Frees the handle and then zeroes the slot, so a later GetTarget, SetTarget or Free meets
        /// a zero value, which cannot be converted, instead of a released handle. Call once per
        /// Allocate.
        /// </summary>
        [global::System.Security.SecurityCriticalAttribute()]
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        internal static unsafe void DelegateProxyHandle_Free(uf* self)
        {
            System.IntPtr handleValue = ((System.IntPtr)(*(((long*)(self)))));
            System.Runtime.InteropServices.GCHandle handle = ((System.Runtime.InteropServices.GCHandle)(handleValue));
            handle.Free();
            *(((long*)(self))) = 0;
        }
        
        /// <summary>
        /// Allocates a handle with no target and stores its value in the slot; SetTarget attaches
        /// the delegate later, and the handle keeps the delegate reachable for the garbage
        /// collector until Free.
        /// </summary>
        [global::System.Security.SecuritySafeCriticalAttribute()]
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        internal static unsafe uf* DelegateProxyHandle_Allocate(uf* self)
        {
            System.IntPtr handleValue = ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(null)));
            *(((long*)(self))) = ((long)(handleValue));
            return self;
        }
        
        internal static unsafe void delete(void* pointer, void* place, j.__clr_placement_new_t tag)
        {
        }
        
        internal static unsafe global::AFX_MSGMAP* DataSourcePage_GetMessageMap(global::DataSourcePage* self)
        {
            return aiwe();
        }
        
        internal static unsafe void DataSourcePageProxy_Destroy(po* self)
        {
            aizq(((global::fn*)(self)));
        }
        
        /// <summary>
        /// Acts only when the new source is non-null and aiwv returns non-null. Five calls then run
        /// in a fixed order, ending with aiym receiving pNewDs; otherwise the page is left as it
        /// was.
        /// </summary>
        internal static unsafe void DataSourcePage_ChangeDataSource(global::DataSourcePage* self, global::DataSource* pNewDs)
        {
            if ((pNewDs != null))
                if ((aiwv(self) != null))
            {
                aiwq(self);
                aiyj(self);
                aiwr(self);
                aiyk(self);
                aiym(self, pNewDs);
            }
        }
        
        internal static unsafe void DataSourcePage_SetEditable(global::DataSourcePage* self, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool bEditable)
        {
        }
        
        /// <summary>
        /// Does nothing when aiwv returns null; otherwise aiwq runs and then aiym receives the
        /// value aiwu returns. The result is 0 in both cases, and wParam and lParam are ignored.
        /// </summary>
        internal static unsafe long DataSourcePage_OnRefreshMessage(global::DataSourcePage* self, ulong wParam, long lParam)
        {
            if ((aiwv(self) == null))
            {
                return 0;
            }
            aiwq(self);
            aiym(self, aiwu(self));
            return 0;
        }
        
        /// <summary>
        /// Equivalent to DataSourcePage_HandleMessage with a message of 0.
        /// </summary>
        internal static unsafe void DataSourcePage_Reset(global::DataSourcePage* self)
        {
            aixh(self, 0);
        }
        
        internal static unsafe void DataSourcePage_HandleMessage(global::DataSourcePage* self, int message)
        {
            aixh(self, message);
        }
        
        internal static unsafe global::AFX_MSGMAP* DataSourceSourcePage_GetMessageMap(global::DataSourceSourcePage* self)
        {
            return ajan();
        }
        
        /// <summary>
        /// The drag list box is torn down through its CDragListBox base.
        /// </summary>
        internal static unsafe void SDragListBox_Destroy(global::SDragListBox* self)
        {
            atzo(((global::CDragListBox*)(self)));
        }
        
        internal static unsafe void DataSourceSourcePage_DoDataExchange(global::DataSourceSourcePage* self, global::CDataExchange* pDX)
        {
        }
        
        internal static unsafe global::AFX_MSGMAP* FillStylePage_GetMessageMap(global::FillStylePage* self)
        {
            return ajck();
        }
        
        internal static unsafe void FillStylePage_DoDataExchange(global::FillStylePage* self, global::CDataExchange* pDX)
        {
        }
        
        internal static unsafe global::AFX_MSGMAP* FontPage_GetMessageMap(global::FontPage* self)
        {
            return ajdk();
        }
        
        internal static unsafe void FontHelper1_Destroy(acg* self)
        {
            ajgw(((nx*)(self)));
        }
        
        internal static unsafe void FontHelper2_Destroy(ach* self)
        {
            ajhj(((abr*)(self)));
        }
        
        /// <summary>
        /// The combo box is torn down through its SComboBox base by ycl.
        /// </summary>
        internal static unsafe void ReturnComboBox_Destroy(global::ReturnComboBox* self)
        {
            ycl(((global::SComboBox*)(self)));
        }
        
        internal static unsafe void FontPage_SetPanelType(global::FontPage* self, int panelType)
        {
        }
        
        internal static unsafe void FontPage_SetValue(global::FontPage* self, int bVal)
        {
        }
        
        /// <summary>
        /// Reports false for device and true for scalable on every call; both pointers are written
        /// without a null check.
        /// </summary>
        internal static unsafe void FontPage_GetFontKind(global::FontPage* self, bool* bDevice, bool* bScalable)
        {
            *(bDevice) = false;
            *(bScalable) = true;
        }
        
        /// <summary>
        /// Passes the command description ID to assk on the ModifyPropertyPage base, then hands the
        /// view that anlx returns to adna; a null view skips only that second step.
        /// </summary>
        internal static unsafe void FontPage_ApplyChange(global::FontPage* self, uint commandDescriptionID)
        {
            assk(((global::ModifyPropertyPage*)(self)), commandDescriptionID);
            global::ObjectEditorView* view = anlx();
            if ((view != null))
            {
                adna(view);
            }
        }
        
        /// <summary>
        /// Same two-step sequence as the other overload, with newValue also forwarded to assk.
        /// </summary>
        internal static unsafe void FontPage_ApplyChange(global::FontPage* self, uint commandDescriptionID, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool newValue)
        {
            assk(((global::ModifyPropertyPage*)(self)), commandDescriptionID, newValue);
            global::ObjectEditorView* view = anlx();
            if ((view != null))
            {
                adna(view);
            }
        }
        
        /// <summary>
        /// Both EnableControls overloads leave every control as it is.
        /// </summary>
        internal static unsafe void FontPage_EnableControls(global::FontPage* self, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool bEnable)
        {
        }
        
        internal static unsafe void FontPage_EnableControls(global::FontPage* self)
        {
        }
        
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool FontPage_GetFlag(global::FontPage* self)
        {
            return false;
        }
        
        internal static unsafe global::AFX_MSGMAP* HumanReadablePage_GetMessageMap(global::HumanReadablePage* self)
        {
            return ajhw();
        }
        
        internal static unsafe global::AFX_MSGMAP* ImageCroppingPage_GetMessageMap(global::ImageCroppingPage* self)
        {
            return ajka();
        }
        
        internal static unsafe void SScaledIntEdit_Destroy(global::SScaledIntEdit* self)
        {
            ylx(((global::SEdit*)(self)));
        }
        
        /// <summary>
        /// Validation is delegated to aoko on the ModifyPropertyPage base, and any non-zero answer
        /// is normalised to 1.
        /// </summary>
        internal static unsafe int ImageCroppingPage_Validate(global::ImageCroppingPage* self, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool onOK)
        {
            return (aoko(((global::ModifyPropertyPage*)(self)), onOK) != 0) ? 1 : 0;
        }
        
        internal static unsafe global::AFX_MSGMAP* ImageEffectsPage_GetMessageMap(global::ImageEffectsPage* self)
        {
            return ajlp();
        }
        
        /// <summary>
        /// Validates in the same way as the cropping page: aoko decides, and a non-zero answer
        /// becomes 1.
        /// </summary>
        internal static unsafe int ImageEffectsPage_Validate(global::ImageEffectsPage* self, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool onOK)
        {
            return (aoko(((global::ModifyPropertyPage*)(self)), onOK) != 0) ? 1 : 0;
        }
        
        internal static unsafe global::AFX_MSGMAP* ImageProcessingPage_GetMessageMap(global::ImageProcessingPage* self)
        {
            return ajmy();
        }
        
        internal static unsafe void LineStylePage_DoDataExchange(global::LineStylePage* self, global::CDataExchange* pDX)
        {
        }
        
        internal static unsafe global::AFX_MSGMAP* PositionPage_GetMessageMap(global::PositionPage* self)
        {
            return ajpd();
        }
    }
