-- Schema of a new scheduler database, run once by Database when it creates the file.
-- Column types are Jet's type names (INTEGER is Jet's 4-byte Long, SHORT its 2-byte Integer,
-- SINGLE, DOUBLE, YESNO, DATETIME, TEXT); the OleDb layer returns each column in that Jet type.
-- Columns are in the order the _load methods read them, then Dirty. The defaults let a row
-- that is inserted with only a few columns load: empty strings, 0, False and NULL dates.

CREATE TABLE User_ (
	ID INTEGER PRIMARY KEY,
	Name TEXT DEFAULT '',
	Email TEXT DEFAULT '',
	Dirty YESNO DEFAULT 0
);

CREATE TABLE Project (
	ID INTEGER PRIMARY KEY,
	UserID INTEGER DEFAULT 0,
	Name TEXT DEFAULT '',
	Description TEXT DEFAULT '',
	Dirty YESNO DEFAULT 0
);

CREATE TABLE Plan (
	ID INTEGER PRIMARY KEY,
	ProjectID INTEGER DEFAULT 0,
	Name TEXT DEFAULT '',
	Description TEXT DEFAULT '',
	BasePriority SHORT DEFAULT 0,
	Priority DOUBLE DEFAULT 0,
	TimeStamp_ DATETIME,
	TimeSpan INTEGER DEFAULT 0,
	EarliestTime DATETIME,
	LatestTime DATETIME,
	RunAtTime YESNO DEFAULT 0,
	RetryCount SHORT DEFAULT 0,
	Status SHORT DEFAULT 0,
	StartTime DATETIME,
	CompletionTime DATETIME,
	FailureReason TEXT DEFAULT '',
	DeferralExpires DATETIME,
	Considered YESNO DEFAULT 0,
	AllowExpires DATETIME,
	BestEfforts YESNO DEFAULT 0,
	MonitorInterval SHORT DEFAULT 0,
	Dirty YESNO DEFAULT 0
);

CREATE TABLE Observation (
	ID INTEGER PRIMARY KEY,
	PlanID INTEGER DEFAULT 0,
	Name TEXT DEFAULT '',
	Type TEXT DEFAULT '',
	Description TEXT DEFAULT '',
	Sequence SHORT DEFAULT 0,
	ImmediatelyAfterPrevious YESNO DEFAULT 0,
	TimeFromPrevious INTEGER DEFAULT 0,
	TimingTolerance INTEGER DEFAULT 0,
	EstimatedTime INTEGER DEFAULT 0,
	EarliestTime DATETIME,
	LatestTime DATETIME,
	Status SHORT DEFAULT 0,
	StartTime DATETIME,
	CompletionTime DATETIME,
	FailureReason TEXT DEFAULT '',
	RightAscension DOUBLE DEFAULT 0,
	Declination DOUBLE DEFAULT 0,
	PositionAngle DOUBLE DEFAULT 0,
	OrbitalElements TEXT DEFAULT '',
	Planet TEXT DEFAULT '',
	OrbitalTracking YESNO DEFAULT 0,
	FlatField YESNO DEFAULT 0,
	AutoFocus YESNO DEFAULT 0,
	SetCount INTEGER DEFAULT 0,
	SetsCompleted INTEGER DEFAULT 0,
	LastSequencerLog TEXT DEFAULT '',
	AcquireNow YESNO DEFAULT 0,
	Dirty YESNO DEFAULT 0
);

CREATE TABLE Image_ (
	ID INTEGER PRIMARY KEY,
	ObservationID INTEGER DEFAULT 0,
	Name TEXT DEFAULT '',
	Description TEXT DEFAULT '',
	Sequence SHORT DEFAULT 0,
	Filter TEXT DEFAULT '',
	ExposureInterval SINGLE DEFAULT 0,
	LimitingMagnitude SINGLE DEFAULT 0,
	Binning SHORT DEFAULT 0,
	RepeatCount SHORT DEFAULT 0,
	AutoStack YESNO DEFAULT 0,
	Dither SINGLE DEFAULT 0,
	DarkFrame YESNO DEFAULT 0,
	Status SHORT DEFAULT 0,
	StartTime DATETIME,
	CompletionTime DATETIME,
	FailureReason TEXT DEFAULT '',
	Directory TEXT DEFAULT '',
	Bias YESNO DEFAULT 0,
	Dark YESNO DEFAULT 0,
	Flat YESNO DEFAULT 0,
	HotPix YESNO DEFAULT 0,
	ImageFileList TEXT DEFAULT '',
	Dirty YESNO DEFAULT 0
);

-- Constraint definitions, in the order Database numbers them. Each constraint keeps its values
-- in <Name>_Constraint, one row per observation: ObservationID, then one column per parameter.
CREATE TABLE ConstraintType (
	ID INTEGER PRIMARY KEY,
	Name TEXT
);

CREATE TABLE ConstraintParam (
	ConstraintID INTEGER,
	Position SHORT,
	Name TEXT,
	TypeString TEXT
);

INSERT INTO ConstraintType VALUES (1, 'Airmass');
INSERT INTO ConstraintParam VALUES (1, 1, 'Maximum', 'Number');
CREATE TABLE Airmass_Constraint (ObservationID INTEGER PRIMARY KEY, Maximum DOUBLE);

INSERT INTO ConstraintType VALUES (2, 'Sky');
INSERT INTO ConstraintParam VALUES (2, 1, 'Condition', 'Sky');
CREATE TABLE Sky_Constraint (ObservationID INTEGER PRIMARY KEY, Condition INTEGER);

INSERT INTO ConstraintType VALUES (3, 'To1Am');
INSERT INTO ConstraintParam VALUES (3, 1, 'Day', 'True/False');
INSERT INTO ConstraintParam VALUES (3, 2, 'Night', 'True/False');
CREATE TABLE To1Am_Constraint (ObservationID INTEGER PRIMARY KEY, Day YESNO, Night YESNO);

-- The moon constraints that the RTML importer sets from a Schedule's Moon.
INSERT INTO ConstraintType VALUES (4, 'MoonDown');
INSERT INTO ConstraintParam VALUES (4, 1, 'Down', 'True/False');
CREATE TABLE MoonDown_Constraint (ObservationID INTEGER PRIMARY KEY, Down YESNO);

INSERT INTO ConstraintType VALUES (5, 'MoonPhase');
INSERT INTO ConstraintParam VALUES (5, 1, 'MaximumPhase', 'Number');
CREATE TABLE MoonPhase_Constraint (ObservationID INTEGER PRIMARY KEY, MaximumPhase DOUBLE);

INSERT INTO ConstraintType VALUES (6, 'MoonAvoidance');
INSERT INTO ConstraintParam VALUES (6, 1, 'Distance', 'Number');
INSERT INTO ConstraintParam VALUES (6, 2, 'Width', 'Number');
CREATE TABLE MoonAvoidance_Constraint (ObservationID INTEGER PRIMARY KEY, Distance DOUBLE, Width DOUBLE);

-- Stored queries, in Jet SQL, run by name; each "?" takes the caller's parameters in order.
-- The next observation counts as immediate when it follows its previous one within 30 seconds.
-- Status numbers: Image Running = 1; Observation Pending = 0, Running = 1; Plan Pending = 0,
-- Disabled = 5.
CREATE TABLE StoredQuery (
	Name TEXT PRIMARY KEY,
	SQL TEXT
);

INSERT INTO StoredQuery VALUES ('SelectProjectByID', 'SELECT * FROM Project WHERE ID = ?');
INSERT INTO StoredQuery VALUES ('SelectPlanByID', 'SELECT * FROM Plan WHERE ID = ?');
INSERT INTO StoredQuery VALUES ('SelectObservationByID', 'SELECT * FROM Observation WHERE ID = ?');
INSERT INTO StoredQuery VALUES ('SelectImageByID', 'SELECT * FROM Image_ WHERE ID = ?');
INSERT INTO StoredQuery VALUES ('SelectImagesByObservationID',
	'SELECT * FROM Image_ WHERE ObservationID = ? ORDER BY Sequence, ID');
INSERT INTO StoredQuery VALUES ('SelectRunningImageByObservationID',
	'SELECT TOP 1 * FROM Image_ WHERE ObservationID = ? AND Status = 1 ORDER BY Sequence, ID');
INSERT INTO StoredQuery VALUES ('SelectTotalImageTimeByObservationID',
	'SELECT IIf(Count(*) = 0, 0, Sum(ExposureInterval * RepeatCount)) FROM Image_ WHERE ObservationID = ?');
INSERT INTO StoredQuery VALUES ('SelectObservationsForPlan',
	'SELECT * FROM Observation WHERE PlanID = ? ORDER BY Sequence, ID');
INSERT INTO StoredQuery VALUES ('SelectRemainingObservationsForPlan',
	'SELECT * FROM Observation WHERE PlanID = ? AND Status IN (0, 1) ORDER BY Sequence, ID');
INSERT INTO StoredQuery VALUES ('SelectFirstObservation',
	'SELECT TOP 1 * FROM Observation WHERE PlanID = ? ORDER BY Sequence, ID');
INSERT INTO StoredQuery VALUES ('SelectFirstObservationSetCount',
	'SELECT TOP 1 SetCount FROM Observation WHERE PlanID = ? ORDER BY Sequence, ID');
INSERT INTO StoredQuery VALUES ('SelectNextObservation',
	'SELECT TOP 1 * FROM Observation WHERE PlanID = ? AND Status = 0 ORDER BY Sequence, ID');
INSERT INTO StoredQuery VALUES ('SelectNextImmediateObservation',
	'SELECT * FROM (SELECT TOP 1 * FROM Observation WHERE PlanID = ? AND Sequence > ? ORDER BY Sequence, ID) AS N
	WHERE ImmediatelyAfterPrevious = True AND TimeFromPrevious <= 30');
INSERT INTO StoredQuery VALUES ('SelectPreviousObservation',
	'SELECT TOP 1 * FROM Observation WHERE PlanID = ? AND Sequence < ? ORDER BY Sequence DESC, ID DESC');
INSERT INTO StoredQuery VALUES ('CountObservationsForPlan', 'SELECT Count(*) FROM Observation WHERE PlanID = ?');
INSERT INTO StoredQuery VALUES ('SetPlanDisabledByID', 'UPDATE Plan SET Status = 5, Dirty = True WHERE ID = ?');
INSERT INTO StoredQuery VALUES ('SetPlanPendingByID', 'UPDATE Plan SET Status = 0, Dirty = True WHERE ID = ?');
