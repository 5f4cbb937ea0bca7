/*
 * Reads named options into local settings, then the export branch prepares the active SolidWorks
 * part for export. That branch resolves an output folder, adds a derived configuration named after
 * the active one plus "LKT", and walks the feature tree. The walk collects the sheet thickness,
 * flange and bend names, and the rounded normals of flange profile sketch planes. It passes those
 * values, with each hole wizard, fillet and chamfer feature, to BolFeatHoleWzd or
 * BolFeatChamferFillet and ORs their answers into bolStepSave. Progress is written to lstMelroVan,
 * and the part copy is saved, the document reopened and the active model rebuilt.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using MelroVan.My;
using System;
using System.IO;
using System.Windows.Forms;

namespace MelroVan
{
    public partial class FormNest01 : Form
    {
		/// <summary>
		/// ArrEnumName and ArrEnumWert are read as parallel arrays: the value for the option name
		/// at index i is taken from ArrEnumWert at the same index.
		/// </summary>
		private void BlechStepSave(Array ArrEnumName, Array ArrEnumWert, Array ArrEnumbol)
		{
			// bolBlechExist and bolBlBigExist record whether base flange or edge flange features
			// were found. bolStepSave collects the results of the feature checks. bolFehler
			// carries the error state between document API calls.
			bool bolBlechExist=false, bolBlBigExist=false, bolStepSave=false, bolFehler=false;
			// Both values are passed by reference into API calls and keep the status written back,
			// so each call sees the value left by the previous one.
			long lngStat=0, lngFIdx=0;
			string PathStart=MyProject.Application.Info.DirectoryPath;
			string PathLogFile=PathStart + @"\BlechStepSave.txt";
			// If the option "Dokument muss schreibgeschützt sein" is absent, MyPass keeps this
			// value, which is not "False", so the read-only check below still applies.
			string MyPass="MyPass";
			// "-x-" is the value each setting keeps when its option name is missing from
			// ArrEnumName.
			string strPar2="-x-";
			string strPar3="-x-";
			string strPar5="-x-";
			string strPar6="-x-";
			string strPar7="-x-";
			string strPar8="-x-";
			int i;
			// Holds the option text, not a bool, and is handed unchanged to BolFeatHoleWzd.
			string WizardHoleFeatureDatainLogFile="False";
			bool bolRueck;
			string TypeOfOutput;
			string[] arrCommandArgs;
			int intI;
			int intDocType;
			// Names are compared exactly, case included. An unknown name is ignored, and if a name
			// occurs twice the later value wins.
			for (i = 0; i <= ArrEnumName.GetUpperBound(0); i++)
			{
				if (Operators.ConditionalCompareObjectEqual(ArrEnumName.GetValue(i), "Dokument muss schreibgeschützt sein", false))
				{
					MyPass = Conversions.ToString(ArrEnumWert.GetValue(i));
				}
				if (Operators.ConditionalCompareObjectEqual(ArrEnumName.GetValue(i), "Export Ordner", false))
				{
					strPar2 = Conversions.ToString(ArrEnumWert.GetValue(i));
				}
				if (Operators.ConditionalCompareObjectEqual(ArrEnumName.GetValue(i), "Export Unterordner", false))
				{
					strPar3 = Conversions.ToString(ArrEnumWert.GetValue(i));
				}
				if (Operators.ConditionalCompareObjectEqual(ArrEnumName.GetValue(i), "Autorisiert durch", false))
				{
					strPar8 = Conversions.ToString(ArrEnumWert.GetValue(i));
				}
				if (Operators.ConditionalCompareObjectEqual(ArrEnumName.GetValue(i), "Log File Open", false))
				{
					strPar6 = Conversions.ToString(ArrEnumWert.GetValue(i));
				}
				if (Operators.ConditionalCompareObjectEqual(ArrEnumName.GetValue(i), "STEP erstellen", false))
				{
					strPar7 = Conversions.ToString(ArrEnumWert.GetValue(i));
				}
				if (Operators.ConditionalCompareObjectEqual(ArrEnumName.GetValue(i), "Neues Teil öffnen", false))
				{
					strPar5 = Conversions.ToString(ArrEnumWert.GetValue(i));
				}
				if (Operators.ConditionalCompareObjectEqual(ArrEnumName.GetValue(i), "WizardHoleFeatureData in Log File", false))
				{
					WizardHoleFeatureDatainLogFile = Conversions.ToString(ArrEnumWert.GetValue(i));
				}
				if (Operators.ConditionalCompareObjectEqual(ArrEnumName.GetValue(i), "WizardHoleFeatureData in Log File", false))
				{
					WizardHoleFeatureDatainLogFile = Conversions.ToString(ArrEnumWert.GetValue(i));
				}
            }
			bolRueck = true;
			if (bolRueck)
			{
				MessageBox.Show("Noch nicht - Makro ist in Entwicklung!");
			}
			else
			{
				TypeOfOutput = strPar8;
				// The text of the "Autorisiert durch" option selects the branch. Any value other
				// than "EspDate" or "MyPass" shows a message and ends the method.
				switch (TypeOfOutput)
				{
					case "EspDate":
						// Espired is only called while bolEspired is already true. Its result
						// replaces the flag, and if that is still true the method stops after
						// showing the month and year.
						if (bolEspired)
						{
							bolEspired = Espired(intEspMonth, intEspJahr);
						}

						if (bolEspired)
						{
							MessageBox.Show("Espire Date is: " + Conversions.ToString(intEspMonth) + "." + Conversions.ToString(intEspJahr) + "     'support@makro.example'");
							return;
						}

						break;
					case "MyPass":
						// In this branch bolEspired is cleared only when this exact file exists.
						// Otherwise its current value decides whether the method stops.
						if (System.IO.File.Exists("C:\\Valmero-PDM\\BIBLIOTHEK\\Normteile\\Schrauben\\Sechskantschraube ISO 4017 (DIN 933)\\-8.8 verzinkt-\\Sechskantschraube M16x85 10018441.sldprt"))
						{
							bolEspired = false;
						}
						
						if (bolEspired)
						{
							MessageBox.Show("MyPass is false!     'support@makro.example'");
							return;
						}

						break;
					default:
						MessageBox.Show("Keine Genehmigung!!!     'support@makro.example'");
						return;
				}

				// ActiveDoc is null when no document is open, which the next check reports.
				IswModel = (SolidWorks.Interop.sldworks.ModelDoc2)swApp.ActiveDoc;
				if (Information.IsNothing(IswModel))
				{
					MessageBox.Show("Kein Teil geöffnet!!");
				}
				else
				{
					// Any setting other than the exact text "False" requires the part to be opened
					// read-only.
					if (Operators.CompareString(MyPass, "False", false) != 0)
					{
						if (!IswModel.IsOpenedReadOnly())
						{
							MessageBox.Show("Option schreibgeschütz = True");
							return;
						}
					}

					// Type 1 is the part document type; assemblies and drawings stop here.
					intDocType = IswModel.GetType();
					if (intDocType != 1)
					{
						MessageBox.Show("Nur für Teile!");
						return;
					}

					// "Dokument Ordner" is replaced by the part's own folder: all path segments
					// except the file name are joined again. For example, "C:\A\B\x.sldprt"
					// becomes "C:\A\B".
					if (Operators.CompareString(strPar2, "Dokument Ordner", false) == 0)
					{
						arrCommandArgs = Strings.Split(IswModel.GetPathName(), @"\", -1, CompareMethod.Binary);
						strPar2 = arrCommandArgs[0];
						for (intI = 1; intI <= arrCommandArgs.GetUpperBound(0) - 1; intI++)
						{
							strPar2 = strPar2 + @"\" + arrCommandArgs[intI];
						}
					}

					// "Makro Ordner" points the export at the application's directory.
					if (Operators.CompareString(strPar2, "Makro Ordner", false) == 0)
					{
						strPar2 = PathStart;
					}

					// "0~0" means no subfolder. The default "-x-" is not "0~0", so with the option
					// missing a subfolder "-x-" is appended.
					if (Operators.CompareString(strPar3, "0~0", false) != 0)
					{
						strPar2 = strPar2 + @"\" + strPar3;
					}

					if (!Directory.Exists(strPar2))
					{
						Directory.CreateDirectory(strPar2);
					}

					// The trailing backslash is added only when the folder exists, so later names
					// are joined straight onto strPar2.
					if (Directory.Exists(strPar2))
					{
						strPar2 = strPar2 + @"\";
					}

					var ConfigurationManager = IswModel.ConfigurationManager;
					var swConfiguration = ConfigurationManager.ActiveConfiguration;
					var strConfigActiveName = swConfiguration.Name;

					// The single & evaluates IsDerived even when the name check is false. A
					// derived configuration already ending in "LKT" is refused instead of gaining
					// a second suffix.
					if (Operators.CompareString(Strings.Right(strConfigActiveName, 3), "LKT", false) == 0 & swConfiguration.IsDerived())
					{
						MessageBox.Show("Unsugelassene Kombination: Konfigurationsname endet mit LKT und Derived Konfiguration");
					}
					else
					{
						var strConfigName = swConfiguration.Name;
						// The new configuration is named after the active one with "LKT" appended
						// and uses the active configuration as its parent. A null result is
						// reported below.
						var swConfigDerived = ConfigurationManager.AddConfiguration(strConfigName + "LKT", "", "", 128, swConfiguration.Name, "Nur für Laser- Kantteile");
						if (Information.IsNothing(swConfigDerived))
						{
							MessageBox.Show("Derived Configurations is nothing. Gibt es schon Derived Konfiguration mit LKT am Ende?");
						}
						else
						{
							double Blechdicke = 0;
							// The arrays start with one slot and their counters at -1. Each append
							// raises the counter first and resizes to counter + 1, so the first
							// entry lands at index 0.
							var arrStepBendName = new string[1];
							int intFlange = -1;
							int intStepBend = -1;
							string[] arrFlangeName = new string[1];
							var arrConvexEntities = new SolidWorks.Interop.sldworks.Entity[1];
							var dblYZX = new double[3, 1];
							var FtMgr = IswModel.FeatureManager;
							var swModExt = IswModel.Extension;
							var valEnumliData = "";
							var ItemType = "";
							var Key = "";
							var value = "";
							var swSelMgr = (SolidWorks.Interop.sldworks.ISelectionMgr)( IswModel.SelectionManager );
							var swPart = (SolidWorks.Interop.sldworks.IPartDoc)IswModel;
							var strPDMPath = IswModel.GetPathName();
							arrCommandArgs = Strings.Split(IswModel.GetPathName(), @"\", -1, CompareMethod.Binary);
							// The last path segment is the file name with its extension, for
							// example "Blech1.SLDPRT".
							var strPDMName = arrCommandArgs[arrCommandArgs.GetUpperBound(0)];
							var strTextItem = arrCommandArgs[arrCommandArgs.GetUpperBound(0)];
							// Removes the last seven characters, which is the length of ".SLDPRT".
							// For example, "Blech1.SLDPRT" becomes "Blech1"; a part never saved has no name.
							strTextItem = Strings.Left(strTextItem, Math.Max(0, Strings.Len(strTextItem) - 7));
							var strTextLogFile = strPar2 + @"Log -  " + strTextItem + ".txt";
							lstMelroVan.Items.Add("Benutzerdefinierte Eigenschaften Teileart: " + valEnumliData);
							var swFeat = (SolidWorks.Interop.sldworks.IFeature)IswModel.FirstFeature();
							// This first pass only sets flags. Without at least one base flange
							// the method stops before any checks or saving.
							while (swFeat != null)
							{
								var swFeatureTypeName = swFeat.GetTypeName2();
								if (intDocType == 1)
								{
									if (Operators.CompareString(swFeatureTypeName, "SMBaseFlange", false) == 0)
									{
										bolBlechExist = true;
									}

									if (Operators.CompareString(swFeatureTypeName, "EdgeFlange", false) == 0)
									{
										bolBlBigExist = true;
									}
								}

								swFeat = (SolidWorks.Interop.sldworks.IFeature)swFeat.GetNextFeature();
							}

							if (!bolBlechExist)
							{
								lstMelroVan.Items.Add(" ");
								lstMelroVan.Items.Add("Blechfeature sind nicht zu finden!!");
								lstMelroVan.Items.Add(" ");
								return;
							}

							lstMelroVan.Items.Add("bolBlechExist =  " + Conversions.ToString(bolBlechExist));
							lstMelroVan.Items.Add("bolBlBigExist =  " + Conversions.ToString(bolBlBigExist));
							lstMelroVan.Items.Add("EditFreeze2:  " + Conversions.ToString(FtMgr.EditFreeze2(4, "", true, false)) + " (0-MoveToTop)");

							var swMath = (SolidWorks.Interop.sldworks.MathUtility)swApp.GetMathUtility();
							double[] dPoint = new double[3];
							double[] dVector = new double[3];
							var arrRefPlaneName = new object[3];
							lstMelroVan.Items.Add("---");
							swFeat = swPart.IFirstFeature();
							while (!Information.IsNothing(swFeat))
							{
								// Only base flange and edge flange features are opened. Their
								// sub-features supply profile sketches and bends.
								if (Operators.CompareString(swFeat.GetTypeName2(), "SMBaseFlange", false) == 0 | Operators.CompareString(swFeat.GetTypeName2(), "EdgeFlange", false) == 0)
								{
									var swFeatSub = (SolidWorks.Interop.sldworks.IFeature)swFeat.GetFirstSubFeature();
									if (Operators.CompareString(swFeat.GetTypeName2(), "SMBaseFlange", false) == 0)
									{
										var swBaseFlgeData = (SolidWorks.Interop.sldworks.IBaseFlangeFeatureData)swFeat.IGetDefinition();
										var strFlangeName = swFeat.Name;
										// With several base flanges, the thickness of the last one
										// read is used for every later check.
										Blechdicke = swBaseFlgeData.Thickness;
										// The base flange name becomes an entry in
										// arrStepBendName, ahead of the bends found in its
										// sub-features.
										intStepBend = checked(intStepBend + 1);
										Array.Resize(ref arrStepBendName, checked(intStepBend + 1));
										arrStepBendName[intStepBend] = strFlangeName;
									}

									while (!Information.IsNothing(swFeatSub))
									{
										lstMelroVan.Items.Add("swSubFeate Name : " + swFeatSub.Name + " ---  GetTypeName2: " + swFeatSub.GetTypeName2());
										if (Operators.CompareString(swFeatSub.GetTypeName2(), "ProfileFeature", false) == 0)
										{
											var swSketch = (SolidWorks.Interop.sldworks.ISketch)swFeatSub.GetSpecificFeature2();
											var strNameFlangeProfil = swFeatSub.Name;
											object objRefPlane;
											int intRefStatus = checked((int)lngFIdx);
											// GetReferenceEntity writes a status into
											// intRefStatus, which is kept in lngFIdx and passed
											// again on the next sketch.
											objRefPlane = swSketch.GetReferenceEntity(ref intRefStatus);
											lngFIdx = intRefStatus;
											// A sketch on a model face or with no reference entity has no plane.
											var swRefPlane = objRefPlane as SolidWorks.Interop.sldworks.RefPlane;
											if (!Information.IsNothing(swRefPlane))
											{
												var swRefPlaneFeat = (SolidWorks.Interop.sldworks.Feature)swRefPlane;
												var swRefPlaneFeatData = (SolidWorks.Interop.sldworks.RefPlaneFeatureData)swRefPlaneFeat.GetDefinition();
												// AccessSelections is paired with
												// ReleaseSelectionAccess below, so the data is read
												// between the two calls.
												swRefPlaneFeatData.AccessSelections(IswModel, null);
												arrRefPlaneName[0] = swRefPlaneFeatData[0];
												arrRefPlaneName[1] = swRefPlaneFeatData[1];
												arrRefPlaneName[2] = swRefPlaneFeatData[2];
												swRefPlaneFeatData.ReleaseSelectionAccess();
												// intFlange counts only profiles whose sketch sits
												// on a reference plane. arrFlangeName, dblYZX and
												// arrConvexEntities grow together, so column or
												// index intFlange lines up across all three.
												intFlange = checked(intFlange + 1);
												SolidWorks.Interop.sldworks.MathTransform MathMatrix;
												Array.Resize(ref arrFlangeName, checked(intFlange + 1));
												// CopyArray keeps the existing columns while dblYZX
												// grows by one column per flange. Row 0, 1 and 2
												// later hold the X, Y and Z parts of the normal.
												dblYZX = (double[,])Utils.CopyArray(dblYZX, new double[3, checked(intFlange + 1)]);
												Array.Resize(ref arrConvexEntities, checked(intFlange + 1));
												arrConvexEntities[intFlange] = (SolidWorks.Interop.sldworks.Entity)swRefPlaneFeat;
												arrFlangeName[intFlange] = swFeat.Name;
												MathMatrix = swRefPlane.Transform;
												dPoint[0] = 0;
												dPoint[1] = 0;
												dPoint[2] = 0;
												SolidWorks.Interop.sldworks.MathPoint MathPoint;
												MathPoint = (SolidWorks.Interop.sldworks.MathPoint)swMath.CreatePoint(dPoint);
												var mpPointNEW = (SolidWorks.Interop.sldworks.MathPoint)MathPoint.MultiplyTransform(MathMatrix);
												dVector[0] = 0;
												dVector[1] = 0;
												// The unit Z vector is transformed by the plane's
												// matrix, which gives the plane normal in model
												// coordinates.
												dVector[2] = 1;
												SolidWorks.Interop.sldworks.MathVector MathVect, mvVectNEW;
												MathVect = (SolidWorks.Interop.sldworks.MathVector)swMath.CreateVector(dVector);
												mvVectNEW = (SolidWorks.Interop.sldworks.MathVector)MathVect.MultiplyTransform(MathMatrix);
												object arrVect;
												arrVect = mvVectNEW.ArrayData;
												long lngRound;
												// Each component is scaled by 100000, converted to
												// long (nearest integer) and divided back, which
												// keeps five decimals. For example, 0.7071067
												// becomes 70710.67, then 70711, then 0.70711.
												lngRound = Conversions.ToLong(Operators.MultiplyObject(NewLateBinding.LateIndexGet(arrVect, new object[] { 0 }, null), 100000));
												NewLateBinding.LateIndexSet(arrVect, new object[] { 0, lngRound / 100000d }, null);
												lngRound = Conversions.ToLong(Operators.MultiplyObject(NewLateBinding.LateIndexGet(arrVect, new object[] { 1 }, null), 100000));
												NewLateBinding.LateIndexSet(arrVect, new object[] { 1, lngRound / 100000d }, null);
												lngRound = Conversions.ToLong(Operators.MultiplyObject(NewLateBinding.LateIndexGet(arrVect, new object[] { 2 }, null), 100000));
												NewLateBinding.LateIndexSet(arrVect, new object[] { 2, lngRound / 100000d }, null);
												dblYZX[0, intFlange] = Conversions.ToDouble(NewLateBinding.LateIndexGet(arrVect, new object[] { 0 }, null));
												dblYZX[1, intFlange] = Conversions.ToDouble(NewLateBinding.LateIndexGet(arrVect, new object[] { 1 }, null));
												dblYZX[2, intFlange] = Conversions.ToDouble(NewLateBinding.LateIndexGet(arrVect, new object[] { 2 }, null));
											}
										}

										// Each single bend sub-feature adds its name after the
										// flange names already stored.
										if (Operators.CompareString(swFeatSub.GetTypeName2(), "OneBend", false) == 0)
										{
											var StepBendName = swFeatSub.Name;
											intStepBend = checked(intStepBend + 1);
											Array.Resize(ref arrStepBendName, checked(intStepBend + 1));
											arrStepBendName[intStepBend] = StepBendName;
										}
										swFeatSub = (SolidWorks.Interop.sldworks.IFeature)swFeatSub.GetNextSubFeature();
									}
								}

								swFeat = (SolidWorks.Interop.sldworks.IFeature)swFeat.GetNextFeature();
							}

							lstMelroVan.Items.Add("-");
							int intCount;
							// The loop runs from 0 to intFlange. With no reference plane profiles
							// intFlange stays -1 and nothing is listed.
							for (intCount = 0; intCount <= intFlange; intCount++)
							{
								lstMelroVan.Items.Add("strFlangeName(" + Conversions.ToString(intCount) + ") = " + arrFlangeName[intCount]);
							}

							lstMelroVan.Items.Add("---------------------------");
							SolidWorks.Interop.sldworks.IFeature[] arrHoleWzdFeat = null;
							var intHoleWzdFeat = -1;
							SolidWorks.Interop.sldworks.IFeature[] arrChamFillFeat = null;
							var intChamFillFeat = -1;
							swFeat = swPart.IFirstFeature();
							while (!Information.IsNothing(swFeat))
							{
								// The type is tested with both GetTypeName2 and GetTypeName, and
								// either match puts the feature in the list. Fillets and chamfers
								// share one array in tree order.
								if (Operators.CompareString(swFeat.GetTypeName2(), "Chamfer", false) == 0 | Operators.CompareString(swFeat.GetTypeName(), "Chamfer", false) == 0)
								{
									intChamFillFeat = checked(intChamFillFeat + 1);
									Array.Resize(ref arrChamFillFeat, checked(intChamFillFeat + 1));
									arrChamFillFeat[intChamFillFeat] = swFeat;
								}

								if (Operators.CompareString(swFeat.GetTypeName2(), "Fillet", false) == 0 | Operators.CompareString(swFeat.GetTypeName(), "Fillet", false) == 0)
								{
									intChamFillFeat = checked(intChamFillFeat + 1);
									Array.Resize(ref arrChamFillFeat, checked(intChamFillFeat + 1));
									arrChamFillFeat[intChamFillFeat] = swFeat;
								}

								if (Operators.CompareString(swFeat.GetTypeName2(), "HoleWzd", false) == 0 | Operators.CompareString(swFeat.GetTypeName(), "HoleWzd", false) == 0)
								{
									intHoleWzdFeat = checked(intHoleWzdFeat + 1);
									Array.Resize(ref arrHoleWzdFeat, checked(intHoleWzdFeat + 1));
									arrHoleWzdFeat[intHoleWzdFeat] = swFeat;
								}

								swFeat = (SolidWorks.Interop.sldworks.IFeature)swFeat.GetNextFeature();
							}

							// These arrays start as null, but with counters still at -1 the loops
							// do not run, so a null array is never indexed.
							for (intCount = 0; intCount <= intHoleWzdFeat; intCount++)
							{
								lstMelroVan.Items.Add("HoleWizard: " + arrHoleWzdFeat[intCount].GetTypeName2() + "          " + arrHoleWzdFeat[intCount].Name);
							}

							for (intCount = 0; intCount <= intChamFillFeat; intCount++)
							{
								lstMelroVan.Items.Add("Fillet/Chamfer: " + arrChamFillFeat[intCount].GetTypeName2() + "          " + arrChamFillFeat[intCount].Name);
							}

							// Hole wizard features are evaluated first, then fillets, then
							// chamfers. bolStepSave becomes true if any single check returns true, and
							// it is never reset.
							for (intCount = 0; intCount <= intHoleWzdFeat; intCount++)
							{
								var swWzrdHoleFeatData = (SolidWorks.Interop.sldworks.IWizardHoleFeatureData2)arrHoleWzdFeat[intCount].GetDefinition();
								bolRueck = BolFeatHoleWzd(arrHoleWzdFeat[intCount], swWzrdHoleFeatData, Blechdicke, WizardHoleFeatureDatainLogFile);
								if (bolRueck)
								{
									bolStepSave = true;
								}

								lstMelroVan.Items.Add("HoleWizard: " + arrHoleWzdFeat[intCount].Name + "  bolReturn: " + Conversions.ToString(bolRueck));
								lstMelroVan.Items.Add("---");
								// Selecting the last entry keeps the newest line in view in the
								// list box.
								lstMelroVan.SelectedIndex = checked(lstMelroVan.Items.Count - 1);
							}

							for (intCount = 0; intCount <= intChamFillFeat; intCount++)
							{
								if (Operators.CompareString(arrChamFillFeat[intCount].GetTypeName2(), "Fillet", false) == 0 | Operators.CompareString(arrChamFillFeat[intCount].GetTypeName(), "Fillet", false) == 0)
								{
									// Each fillet receives the plane normals, the flange and bend
									// names, the flange count and the thickness gathered above.
									bolRueck = BolFeatChamferFillet(arrChamFillFeat[intCount], dblYZX, arrStepBendName, intFlange, Blechdicke, true, null);
									if (bolRueck)
									{
										bolStepSave = true;
									}

									lstMelroVan.Items.Add("Fillet/Chamfer:: " + arrChamFillFeat[intCount].Name + "  bolReturn: " + Conversions.ToString(bolRueck));
									lstMelroVan.Items.Add("---");
									lstMelroVan.SelectedIndex = checked(lstMelroVan.Items.Count - 1);
								}
							}

							for (intCount = 0; intCount <= intChamFillFeat; intCount++)
							{
								// This loop runs over the same shared array and picks out only
								// chamfers, so all fillets are checked before any chamfer.
								if (Operators.CompareString(arrChamFillFeat[intCount].GetTypeName2(), "Chamfer", false) == 0 | Operators.CompareString(arrChamFillFeat[intCount].GetTypeName(), "Chamfer", false) == 0)
								{
									bolRueck = BolFeatChamferFillet(arrChamFillFeat[intCount], dblYZX, arrStepBendName, intFlange, Blechdicke, true, null);
									if (bolRueck)
									{
										bolStepSave = true;
									}

									lstMelroVan.Items.Add("Fillet/Chamfer:: " + arrChamFillFeat[intCount].Name + "  bolReturn: " + Conversions.ToString(bolRueck));
									lstMelroVan.Items.Add("---");
									lstMelroVan.SelectedIndex = checked(lstMelroVan.Items.Count - 1);
								}
							}

							lstMelroVan.Items.Add("---");
							lstMelroVan.SelectedIndex = checked(lstMelroVan.Items.Count - 1);
							lstMelroVan.Items.Add("bolStepSave= " + Conversions.ToString(bolStepSave));
							lstMelroVan.Items.Add("---");
							lstMelroVan.SelectedIndex = checked(lstMelroVan.Items.Count - 1);
							// The extension is stripped by splitting on "." and joining all parts
							// but the last. For example, "Blech.v2.SLDPRT" becomes "Blech.v2". A
							// name without a dot stays whole, since the loop does not run.
							arrCommandArgs = Strings.Split(strPDMName, ".", -1, CompareMethod.Binary);
							strPDMName = arrCommandArgs[0];
							for (intI = 1; intI <= arrCommandArgs.GetUpperBound(0) - 1; intI++)
							{
								strPDMName = strPDMName + "." + arrCommandArgs[intI];
							}

							var strFileStep = strPar2 + strPDMName + "_Step.STEP";
							var strFileSetup = strPar2 + strPDMName + "_Part.SLDPRT";
							// Saves a copy named with "_Part.SLDPRT" in the export folder (option 2:
							// copy, the open model keeps its name). The STEP name built above is not
							// used in this method.
							IswModel.SaveAs3(strFileSetup, 0, 2);
							// The document is closed by its name without extension, before it is
							// activated or reopened below.
							swApp.CloseDoc(strPDMName);
							// bolFehler carries the error state from one API call into the next:
							// it becomes -1 after a failure and 0 after a success.
							int intErrors = bolFehler ? -1 : 0;
							// ActivateDoc2 returns null when no open document matches. In that
							// case the original full path is opened again as a part.
							IswModel = (SolidWorks.Interop.sldworks.IModelDoc2)swApp.ActivateDoc2(strPDMName, false, ref intErrors);
							bolFehler = intErrors != 0;
							int intWarnings;

							if (IswModel is null)
							{
								intErrors = bolFehler ? -1 : 0;
								intWarnings = checked((int)lngStat);
								IswModel = swApp.OpenDoc6(strPDMPath, 1, 1, "", ref intErrors, ref intWarnings);
								lngStat = intWarnings;
								bolFehler = intErrors != 0;
							}

							// Only the exact text "True" in the "Neues Teil öffnen" option
							// activates or opens the saved "_Part" copy.
							if (Operators.CompareString(strPar5, "True", false) == 0)
							{
								intErrors = bolFehler ? -1 : 0;
								IswModel = (SolidWorks.Interop.sldworks.IModelDoc2)swApp.ActivateDoc2(strFileSetup, false, ref intErrors);
								bolFehler = intErrors != 0;
								if (IswModel is null)
								{
									intErrors = bolFehler ? -1 : 0;
									intWarnings = checked((int)lngStat);
									IswModel = swApp.OpenDoc6(strFileSetup, 1, 1, "", ref intErrors, ref intWarnings);
									lngStat = intWarnings;
									bolFehler = intErrors != 0;
								}
							}

							// The rebuild applies to whichever model the steps above left in
							// IswModel, which is the copy when it was opened and otherwise the
							// original part.
							IswModel.EditRebuild3();
						}
					}
				}
			}
		}
	}
}
